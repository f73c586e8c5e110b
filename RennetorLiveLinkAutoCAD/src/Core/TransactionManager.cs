using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using Rennetor.LiveLink.AutoCAD.Core.Applications;
using Rennetor.LiveLink.AutoCAD.GUI;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using System.Windows;

namespace Rennetor.LiveLink.AutoCAD.Core
{
    /// <summary>
    /// Manages all host application events to be processed by this plugin.
    /// Serves as facade and communicates over AutoCAD to the plugin host.
    /// </summary>
    [PartMetadata("RennetorVersion", "5.2a")]
    public class TransactionManager : ITransactionManager,
        IPartImportsSatisfiedNotification,
        INotifyPropertyChanged
    {
        #region fields

        /// <summary>
        ///     Operation was failure
        /// </summary>
        private readonly int OPERATION_FAILURE;

        /// <summary>
        ///     Operation was successful
        /// </summary>
        private readonly int OPERATION_SUCCESS = 1;

        /// <summary>
        ///     Indicates that AutoCAD file command is executing
        /// </summary>
        private bool _AutocadFileCommandExecuting;

        /// <summary>
        ///     Indicates whether selected parameters should be saved to AutoCAD
        /// </summary>
        private bool _SaveSelectionToAutoCad;

        /// <summary>
        ///     Listens for command requests in LiveLink Autocad
        /// </summary>
        private ICommandListener _CommandListener;

        /// <summary>
        ///     Listens for command in LiveLink Algorithmic editor
        /// </summary>
        private ITestCommandListener _TestCommandListener;

        /// <summary>
        ///     Converts to parameter selection and resolves confirmed selection
        /// </summary>
        private IParameterSelectionResolver _ParameterSelection;

        /// <summary>
        ///     Holds last reported warnings from installed external CAD plugin
        /// </summary>
        private string _LastWarnings;

        /// <summary>
        ///     Holds last error details from exception occurred in external CAD plugin
        /// </summary>
        private string _LastErrorDetails;

        /// <summary>
        ///     Holds last error occurred in external CAD plugin
        /// </summary>
        private string _LastError;

        public event PropertyChangedEventHandler PropertyChanged;


        #endregion

        #region constructors

        /// <summary>
        /// Default Constructor. Initializes default structures.
        /// </summary>
        public TransactionManager()
        {
            _ParameterSelection = new ParameterSelectionResolver();
            // Both listeners are process-wide singletons. Every TransactionManager created
            // attaches its own handlers to them.
            _CommandListener = CommandListener.Instance;
            // The listener gets this instance before any command event can arrive through the
            // subscription below.
            _CommandListener.TransactionManager = this;
            _CommandListener.NewCommandInstance += OnNewAutoCadCommandInstance;

            _TestCommandListener = TestCommandListener.Instance;
            _TestCommandListener.NewCommandInstance += OnNewTestCommandInstance;
        }

        /// <summary>
        /// Attach to command events from testing environment (e.g. LiveLink for Algorithmic Editor).
        /// Be aware that external CAD plugin can be active while running testing automation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewTestCommandInstance(object sender, EventArgs e)
        {
            // Note that this is for identical usability purpose. Geometry creation
            // must be run for at leat 1 document open. Thus plugin must be in waiting
            // state.

            // Detach from events
            _TestCommandListener.Commands.AllowZeroDocumentsCommand -= OnAllowZeroDocumentsCommand;
            // Removing before adding keeps exactly one subscription per handler if
            // NewCommandInstance fires again for the same Commands object. Removing a handler that
            // was never added does nothing.
            _TestCommandListener.Commands.StopZeroDocumentsCommand -= OnStopZeroDocumentsCommand;

            // Re-attach to events
            _TestCommandListener.Commands.AllowZeroDocumentsCommand += OnAllowZeroDocumentsCommand;
            _TestCommandListener.Commands.StopZeroDocumentsCommand += OnStopZeroDocumentsCommand;
        }

        /// <summary>
        /// Attach to command events from interactive environment (LiveLink AutoCAD)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewAutoCadCommandInstance(object sender, EventArgs e)
        {
            // Detach from events
            _CommandListener.Commands.ParamsCommand -= OnParamsCommand;
            // Same detach-then-attach pattern, so repeated NewCommandInstance events never add
            // duplicate handlers.
            _CommandListener.Commands.HelpCommand -= OnHelpCommand;
            _CommandListener.Commands.OnRunApplicationCommand -= OnRunApplicationCommand;
            _CommandListener.Commands.OnRennetorServerCommand -= OnRennetorServerCommand;

            // Re-attach to events
            _CommandListener.Commands.ParamsCommand += OnParamsCommand;
            _CommandListener.Commands.HelpCommand += OnHelpCommand;
            _CommandListener.Commands.OnRunApplicationCommand += OnRunApplicationCommand;
            _CommandListener.Commands.OnRennetorServerCommand += OnRennetorServerCommand;
        }

        /// <summary>
        /// External CAD Plugin can be in waiting state before the first document is open.
        /// This flag is used in test automation for saving and closing test models.
        /// Zero documents are not allowed if models is only opened.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAllowZeroDocumentsCommand(object sender, EventArgs e)
        {
            // _StateManager comes from a MEF import. This handler needs imports to be satisfied
            // before the test listener raises commands.
            _StateManager.StopZeroDocuments = false;
        }

        /// <summary>
        /// External CAD Plugin can be in waiting state before the first document is open.
        /// This flag is used in test automation for saving and closing test models.
        /// Zero documents are not allowed if models is only opened.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStopZeroDocumentsCommand(object sender, EventArgs e)
        {
            _StateManager.StopZeroDocuments = true;
        }

        #endregion

        #region members

        /// <summary>
        /// Synchronization context (MAIN thread context)
        /// </summary>
        public SynchronizationContext SyncContext
        {
            // Null until MEF has satisfied _StateManager.
            get { return _StateManager.SyncContext; }
        }
        
        /// <summary>
        /// User selection by document name.
        /// </summary>
        private IDictionary<string, IEnumerable<IParameterEntity>> _UserSelection = new Dictionary<string, IEnumerable<IParameterEntity>>();

        /// <summary>
        /// Holds key-value tuples where key is  file (drawing) name and value is its selected paramters. 
        /// </summary>
        public IDictionary<string, IEnumerable<IParameterEntity>> ConfirmedSelection
        {
            // Returns the live dictionary, not a copy; callers modify it in place. Keys are file
            // names from GetFileName. Values may be null after a document is destroyed, or empty.
            get { return _UserSelection; }
        }

        /// <summary>
        /// Last error occurred within host environment plugin
        /// </summary>
        public string LastError
        {
            get { return _LastError; }
            set
            {
                _LastError = value;
                // The name string must match the property name exactly for WPF bindings to
                // refresh.
                OnPropertyChanged("LastError");
            }
        }

        /// <summary>
        /// Last caught exception detailed information.
        /// </summary>
        public string LastErrorDetails
        {
            get { return _LastErrorDetails; }
            set
            {
                _LastErrorDetails = value;
                OnPropertyChanged("LastErrorDetails");
            }
        }

        /// <summary>
        /// Set last reported warnings
        /// </summary>
        public string LastWarnings
        {
            get { return _LastWarnings; }
            set
            {
                _LastWarnings = value;
                OnPropertyChanged("LastWarnings");
            }
        }

        [Import] public IResource _ErrorResources { get; private set; }

        /// <summary>
        /// Imported DWG operations from external plugin.
        /// </summary>
        [Import]
        private IDwgOperations _DwgOperations;

        /// <summary>
        /// MEF state control.
        /// </summary>
        [Import]
        private IStateManager _StateManager;

        /// <summary>
        /// Test automation methods for internal use in LiveLink for Algoritmic Editor.
        /// </summary>
        [Import(AllowDefault = true)]
        private ITestAutomation _TestCommands;

        #endregion

        #region ITransactionManager

        /// <summary>
        /// Process closing a Model in host environment and zero documents.
        /// This method tries to call corresponding method in installed external PDM plugin.
        /// </summary>
        /// <returns></returns>
        public int CloseFile()
        {
            // OPERATION_FAILURE is never assigned, so it holds 0. Callers get 0 for failure or
            // absent test automation and 1 for success.
            int isFileClosed = OPERATION_FAILURE;

            // _TestCommands is an optional import. Without it, file commands report failure and
            // never touch AutoCAD.
            if (null == _TestCommands)
                return isFileClosed;

            try
            {
                // Set before CallAcad so the readiness wait there is bypassed while this command
                // runs.
                _AutocadFileCommandExecuting = true;

                // Call method on AutoCAD's thread
                CallAcad(delegate { _TestCommands.CMPH_CLOSE(); });

                // Cleared on both the success and the exception path, so later calls wait for
                // readiness again.
                _AutocadFileCommandExecuting = false;
                isFileClosed = OPERATION_SUCCESS;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                _AutocadFileCommandExecuting = false;
                isFileClosed = OPERATION_FAILURE;
            }

            return isFileClosed;
        }
               
        /// <summary>
        /// Tries to open a model in order to extract dimensin parameters.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int OpenFile(string model)
        {
            int isFileOpen = OPERATION_FAILURE;

            if (null == _TestCommands)
                return isFileOpen;

            try
            {
                _AutocadFileCommandExecuting = true;

                // FileName must be set before CMPH_OPEN runs. Opening uses CallAcadImmediate,
                // which never waits for readiness.
                _TestCommands.FileName = model;

                // Call method on AutoCAD's thread. Success only when the open ran: without an
                // available AutoCAD, CallAcadImmediate drops the call.
                CallAcadImmediate(delegate { _TestCommands.CMPH_OPEN(); isFileOpen = OPERATION_SUCCESS; });

                _AutocadFileCommandExecuting = false;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                _AutocadFileCommandExecuting = false;
                isFileOpen = OPERATION_FAILURE;
            }

            return isFileOpen;
        }

        /// <summary>
        /// Closes the program if entire program needs to be terminate
        /// regardless of modified or unmodified document.
        /// </summary>
        public void CloseProgram()
        {
            if (null == _TestCommands)
                return;

            // Unlike the other file commands there is no catch here, so an exception from
            // CMPH_QUIT reaches the caller.
            _AutocadFileCommandExecuting = true;

            // Call method on AutoCAD's thread
            CallAcad(delegate { _TestCommands.CMPH_QUIT(); });

            _AutocadFileCommandExecuting = false;
        }



        /// <summary>
        /// Saves file if there is any modifications.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public int SaveFile(string fileName)
        {
            int isFileSaved = OPERATION_FAILURE;

            if (null == _TestCommands)
                return isFileSaved;

            try
            {
                _AutocadFileCommandExecuting = true;

                // Call method on AutoCAD's thread
                CallAcad(delegate { _TestCommands.CMPH_SAVE(); });

                _AutocadFileCommandExecuting = false;
                isFileSaved = OPERATION_SUCCESS;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                _AutocadFileCommandExecuting = false;
                isFileSaved = OPERATION_FAILURE;
            }

            return isFileSaved;
        }

        /// <summary>
        /// Process command Param with parameters names and values.
        /// Set new parameters values in selected dimensions.
        /// This method handles all type of parameter naming (dimension and user defined)
        /// and converts to proper syntax of proper symantics for Autocad Model.
        /// </summary>
        /// <param name="names">Name of dimensions</param>
        /// <param name="values">Values to be set to corresponding parameter</param>
        public void SetParameters(string[] names, string[] values)
        {
            var converter = new ParameterConverter();
            var parameters = converter.ToParameterEntityList(names, values);
            var fileName = GetFileName();

            // Only a non-empty confirmed selection for the active drawing rewrites the values
            // through ToAutocadExpression. Otherwise the converted entities are sent as they are.
            if (
                ConfirmedSelection.ContainsKey(fileName) &&
                ConfirmedSelection[fileName] != null &&
                ConfirmedSelection[fileName].Count() > 0
            )
                parameters = converter.ToAutocadExpression(ConfirmedSelection[fileName], parameters);           
                
            // If AutoCAD is unavailable, CallAcad drops the callback and no parameter is set.
            CallAcad(delegate { _DwgOperations.SetParameters(parameters); });
        }

        /// <summary>
        /// Process command GetAngularUnit
        /// Get angular unit in active AutoCAD document
        /// </summary>
        /// <returns>Angular unit</returns>
        public string GetAngularUnit()
        {
            var angularUnitName = String.Empty;

            // Stays String.Empty when AutoCAD is unavailable, because the callback is then never
            // run.
            CallAcad(delegate { angularUnitName = _DwgOperations.GetAngularUnit(); });

            return angularUnitName;
        }

        /// <summary>
        /// Process command GetLengthUnit
        /// Get length unit in active AutoCAD document
        /// </summary>
        /// <returns>Length unit</returns>
        public string GetLengthUnit()
        {
            var lengthUnitName = String.Empty;

            // Stays String.Empty when AutoCAD is unavailable.
            CallAcad(delegate { lengthUnitName = _DwgOperations.GetLinearUnit(); });

            return lengthUnitName;
        }

        /// <summary>
        /// Gets parameters in a condition whether the event GetSelectedParameters is being executed.
        /// </summary>
        /// <param name="parameterNames">Requested names for the parameters</param>
        /// <returns>Selected parameters</returns>
        public IEnumerable<IParameterEntity> GetSelectedParameters(string[] parameterNames)
        {
            // Get parameters from AutoCAD
            var parameters = GetParameters();

            // There is no parameters
            if (parameters == null || (parameters.Count() == 0))
                return null;

            var name = GetFileName();
            Debug.Assert(!String.IsNullOrEmpty(name), "!String.IsNullOrEmpty(name)");

            Debug.Assert(ConfirmedSelection != null, "UserSelection != null");

            // There are three cases. A non-empty stored selection is refreshed against the current
            // parameters. A null or empty stored selection leaves parameters untouched and stores
            // nothing. A drawing not seen before gets its current selection stored.
            if (ConfirmedSelection.ContainsKey(name))
            {
                // By doing this, state parameters controls restore points,
                // That is, initial state restore prior to entering GetSelectedParameters.
                if (ConfirmedSelection[name] != null && ConfirmedSelection[name].Count() > 0)
                {
                    // Refresh stored state parameters and returns diff
                    parameters = _ParameterSelection.RefreshConfirmedSelection(ConfirmedSelection[name], parameters);
                }
            }
            else
            {
                // On first visit, the currently selected and selectable parameters become the
                // confirmed selection for this drawing.
                SetConfirmedSelection(parameters);
            }

            // Add rennetor specified parameters if any and mark them to transfer with default 'false' value
            parameters = _ParameterSelection.AddRennetorSpecifiedParameters(parameters, parameterNames);

            // Returns filtered and store restore point
            var parsCollected = parameters.Where(x => x.IsSelectedForTransfer).Select(x => x).ToList();

            // Returns a list, possibly empty. The early exit above returns null instead when
            // AutoCAD reports no parameters, so callers must handle both.
            return parsCollected;
        }

        /// <summary>
        /// Determines whether parameter selection confrimed by user in LiveLink Autocad is valid in active AutoCAD session.
        /// This happens when user changes document and triggers GetSelectedParamters event
        /// </summary>
        /// <param name="save">True if selection should be modified / new, false otherwise</param>
        public void SaveSelectionToExternalModel(Boolean save)
        {
            // Read only by SetConfirmedInDocumentSelection, where it chooses between writing and
            // removing selection tags.
            _SaveSelectionToAutoCad = save;
        }

        /// <summary>
        /// Get external parameters.
        /// </summary>
        /// <returns>External collected and classified parameters</returns>
        public IEnumerable<IParameterEntity> GetParameters()
        {
            // Starts as an empty list, so the caller gets an empty list rather than null when
            // AutoCAD is unavailable. The import itself may still return null.
            IEnumerable<IParameterEntity> parameters = new List<IParameterEntity>();
            CallAcad(delegate { parameters = _DwgOperations.GetParameters(); });

            return parameters;
        }

        /// <summary>
        /// Merge active document paramters and matching confirmed parameters from model history.
        /// This should be done in context of diff operation and saved to external CAD model if /dg is set.
        /// </summary>
        /// <param name="parameters">External collected and classified parameters</param>
        /// <returns></returns>
        public IEnumerable<IParameterEntity> MergeConfirmedSelection(IEnumerable<IParameterEntity> parameters)
        {
            IEnumerable<IParameterEntity> pars = null;
            var name = GetFileName();

            // Keyed by the active drawing's file name, so switching documents changes which
            // history is merged.
            pars = _ParameterSelection.MergeSelection(name, ConfirmedSelection, parameters);

            return pars;
        }

        /// <summary>
        /// Gets collection of geometry entity names in host environment (Autocad).
        /// </summary>
        /// <param name="fileName"> Reference file name of the original document in RENNETOR's model </param>
        /// <returns> DWG files that should be imported by RENNETOR for this side of the model </returns>
        public IEnumerable<String> GetGeometry(string fileName)
        {
            // Empty when AutoCAD is unavailable.
            IEnumerable<String> files = new List<String>();
            CallAcad(delegate { files = _DwgOperations.GetGeometry(fileName); });

            return files;
        }

        /// <summary>
        /// Sets selected parameters to have the following two cases in mind:
        ///  Case 1) Set selected parameters from GUI.
        ///     In this case, selection should be transferred to external CAD plugin and set check-box in RibbonStyleWindow
        ///     just before opening ConstraintParameterWindow (model parameter selection). All users's selection can be saved
        ///     into AutoCAD/ModelSpace for using in other session.
        ///     
        ///  Case 2) When reset model parameter selection through 'resetcon'.
        ///     In this case, all confirmed selection should be removed from external CAD plugin.
        /// </summary>
        /// <param name="parameters">Selected paramters</param>
        public void CreateParameterSelection(IEnumerable<IParameterEntity> parameters)
        {
            // The in-memory store runs first and keeps only parameters that are both selected and
            // selectable. The document write below receives the unfiltered set.
            SetConfirmedSelection(parameters);
            SetConfirmedInDocumentSelection(parameters);
        }

        /// <summary>
        /// Saves confirmed parameters to internal confirmed selection
        /// </summary>
        /// <param name="parameters">Confirmed parameters to save</param>
        private void SetConfirmedSelection(IEnumerable<IParameterEntity> parameters)
        {
            // The active document's file name is the dictionary key.
            var name = GetFileName();

            if (parameters != null)
            {
                var list = new List<IParameterEntity>();

                // Add selected parameters
                list.AddRange(parameters.Where
                    (
                        x => x.IsSelectedForTransfer == true && x.IsSelectableForTransfer == true
                    )
                );

                if (ConfirmedSelection.ContainsKey(name))
                    ConfirmedSelection[name] = list;
                else
                    ConfirmedSelection.Add(name, list);
            }
            else
            {
                // A null input empties an existing entry but creates none. A drawing never seen
                // before therefore still counts as new in GetSelectedParameters.
                if (ConfirmedSelection.ContainsKey(name))
                    ConfirmedSelection[name] = new List<IParameterEntity>();
            }
        }

        /// <summary>
        /// Saves confirmed parameters to AutoCAD document/drawing
        /// </summary>
        /// <param name="parameters">Confirmed parameters to save</param>
        private void SetConfirmedInDocumentSelection(IEnumerable<IParameterEntity> parameters)
        {
            // Adds selection result to AutoCAD dwg file model space
            //NOTE: Only if there is active document open
            if (
                _StateManager.IsAutocadAvailable() && 
                !_StateManager.IsActiveDocumentReadOnly() &&
                parameters != null && parameters.Count() > 0
            )
            {
                // With saving off, every passed parameter is removed from the drawing, whatever
                // its selection flags.
                if (!_SaveSelectionToAutoCad)
                {
                    // Empty set, undo
                    parameters.ToList().ForEach(
                        delegate(IParameterEntity x)
                        {
                            CallAcad(delegate { _DwgOperations.RemoveSelection(x); });
                        }
                    );
                }
                else
                {
                    // With saving on, selected parameters are added and unselected ones are
                    // removed, so the drawing ends up mirroring the passed set.
                    var selection = parameters.Where
                        (
                            x => x.IsSelectedForTransfer == true
                        );

                    // Select is lazy, so the ToList call is what actually runs the AddSelection
                    // callbacks. Removing it would silently write nothing to the drawing.
                    selection.Select(
                        delegate(IParameterEntity x)
                        {
                            CallAcad(delegate { _DwgOperations.AddSelection(x); });
                            return x;
                        }
                    ).ToList();

                    // Delete selection
                    var inverted = parameters.Where
                        (
                            x => x.IsSelectedForTransfer == false
                        );

                    // ToList forces the RemoveSelection callbacks to run, as above. Each parameter
                    // costs a separate synchronous round trip to the main thread.
                    inverted.Select(
                        delegate(IParameterEntity x)
                        {
                            CallAcad(delegate { _DwgOperations.RemoveSelection(x); });
                            return x;
                        }
                    ).ToList();
                }
            }
        }

        /// <summary>
        /// Determines whether host application dialog has a dark them that LiveLink should use to colorize its UI
        /// </summary>
        /// <returns>True when dialog has dark color schema</returns>
        public bool IsDarkTheme
        {
            get;
            private set;
        }

        /// <summary>
        /// Determines whether current AutoCAD document is read only
        /// </summary>
        public bool IsActiveDocumentReadOnly
        {
            get { return _DwgOperations.IsActiveDocumentReadOnly; }
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Receive Parameters command from host environment (via command listener interface exposed in MEF framework).
        /// Starts ConstraintParameterWindow window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnParamsCommand(object sender, EventArgs e)
        {
            // Be sure that theme is set on dialog startup
            IsDarkTheme = _DwgOperations.IsDarkTheme();

            // Note: Two states. First time load and default restore state.
            var viewModel = new ParameterRootViewModel(this);
            // The view model loads parameters and copies IsDarkTheme in its constructor, so the
            // theme assignment above must stay before it.
            var selector = new ParameterSelector(viewModel);

            // Modal, so this handler does not return until the user closes the selector.
            _DwgOperations.ShowModalWindow(selector);
        }

        /// <summary>
        /// Process external help request command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnHelpCommand(object sender, EventArgs e)
        {
            var helpResolver = new DocumentationResolver();
            helpResolver.OpenDocumentationRoot(String.Empty);
        }

        /// <summary>
        /// Process external command for launching RENNETOR Server applications (.mph-files)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnRunApplicationCommand(object sender, EventArgs e)
        {
            var handler = new ApplicationsHandler();
            handler.ExecuteRunMphApplicationCommand();
        }

        /// <summary>
        /// Process external command to show dialog for connecting to a RENNETOR Server.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnRennetorServerCommand(object sender, EventArgs e)
        {
            var handler = new ApplicationsHandler();
            handler.ExecuteRennetorServerCommand();
        }

        /// <summary>
        /// Whenever external operation needs to close serialized output needs to be wiped off
        /// and internal confirmed selection needs to be restored to default empty set. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDestroyingDocument(object sender, DestroyingDocumentEventArgs e)
        {
            Debug.Assert(ConfirmedSelection != null, "UserSelection != null");

            // The entry is set to null rather than removed, so the key stays.
            // GetSelectedParameters then neither refreshes nor re-seeds it, and SetParameters
            // skips expression conversion for this drawing.
            if (ConfirmedSelection.ContainsKey(e.DocumentName))
                ConfirmedSelection[e.DocumentName] = null;
        }

        /// <summary>
        /// Attach to INotifyPropertyChanged events from host and
        /// subscribe to all updates we want to receive from host 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDwgPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names not listed here are ignored. Each assignment re-raises
            // PropertyChanged from this instance so GUI bindings update.
            switch (e.PropertyName)
            {
                case "LastError":
                    LastError = _DwgOperations.LastError;
                    break;
                case "LastErrorDetails":
                    LastErrorDetails = _DwgOperations.LastErrorDetails;
                    break;
                case "LastWarnings":
                    LastWarnings = _DwgOperations.LastWarnings;
                    break;

                case "ExecutingCommands":
                    _StateManager.ExecutingCommands = _DwgOperations.ExecutingCommands;
                    break;
            }
        }

        /// <summary>
        /// MEF calls this after all imports are set. These subscriptions cannot live in the
        /// constructor because _StateManager and _DwgOperations are still null there.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Delete confirmed selection when user choose "reject geometry".
            _StateManager.DestroyingDocument += OnDestroyingDocument;

            // Attach to propertychanged events (synchronize errors in GUI)
            _DwgOperations.PropertyChanged += OnDwgPropertyChanged;
        }

        #endregion

        #region methods

        /// <summary>
        /// Waits until host is ready for execution (unless a file command is executing)
        /// and runs the callback synchronously on host's main thread.
        /// </summary>
        /// <param name="callback">Operation to run</param>
        private void CallAcad(SendOrPostCallback callback)
        {
            // When AutoCAD is unavailable the callback is dropped without error, and the caller's
            // initial values stand.
            if (_StateManager.IsAutocadAvailable())
            {
                // Spins on the calling thread until the state manager reports ready. The
                // file-command methods set _AutocadFileCommandExecuting first, so their callbacks
                // skip this wait; every other call waits here.
                while (!_AutocadFileCommandExecuting && !_StateManager.IsReadyForExecution)
                {
                }

                Debug.Assert(_DwgOperations != null, "_DwgOperations != null");
                Debug.Assert(SyncContext != null, "SyncContext != null");

                // Send is synchronous. Locals captured by the callback are assigned before this
                // returns, which the getters above rely on.
                SyncContext.Send(callback, null);
            }
        }

        /// <summary>
        /// Runs the callback synchronously on host's main thread without waiting for readiness.
        /// </summary>
        /// <param name="callback">Operation to run</param>
        private void CallAcadImmediate(SendOrPostCallback callback)
        {
            if (_StateManager.IsAutocadAvailable())
            {
                Debug.Assert(_DwgOperations != null, "_DwgOperations != null");
                Debug.Assert(SyncContext != null, "SyncContext != null");

                // No readiness wait, so the callback may run while the host is still busy.
                SyncContext.Send(callback, null);
            }
        }

        /// <summary>
        /// Send message to host environment user dialog
        /// </summary>
        /// <param name="message">Text to write</param>
        public void SendMessage(String message)
        {
            _DwgOperations.SendMessage(message);
        }

        /// <summary>
        /// Gets file name of the actual document in host environment
        /// </summary>
        /// <returns>
        /// Returns file name with extension per doc.
        /// </returns>
        public String GetFileName()
        {
            // Unlike the calls routed through CallAcad, this and the document methods below run on
            // the calling thread with no availability check or wait.
            var name = _DwgOperations.GetFileName();

            return name;
        }

        /// <summary>
        /// Gets document name (no path, no file name extension)
        /// </summary>
        /// <returns></returns>
        public String GetDocumentName()
        {
            String name = _DwgOperations.GetDocumentName();

            return name;
        }

        /// <summary>
        /// Yes document is open
        /// </summary>
        public Boolean IsDocumentOpen(string fileName, bool isInTestMode)
        {
            var active = false;

            active = _DwgOperations.IsDocumentOpen(fileName, isInTestMode);

            return active;
        }

        /// <summary>
        /// Activate previous document in LiveLink for AutoCAD
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool ActivateSpecifiedDocument(string fileName, bool isInTestMode)
        {
            var active = false;

            active = _DwgOperations.ActivateSpecifiedDocument(fileName, isInTestMode);

            return active;
        }

        public void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
