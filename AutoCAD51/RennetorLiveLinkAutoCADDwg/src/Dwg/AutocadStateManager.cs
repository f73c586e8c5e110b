/*
 * Tracks AutoCAD's document and editor state and exposes readiness, the current document name, the
 * sync context and a data bag holding the latest operation result. MEF fills the imports and then
 * calls OnImportsSatisfied, which captures a sync context, builds the session state, subscribes to
 * application, document-manager, editor and DWG-operation events, and arms the initializing flag.
 * Document events then keep the shared session flags and its DocumentState list in step. The first
 * quiescent state after start-up marks the session ready and swaps in this plug-in's partial menu.
 * While StopZeroDocuments is on, closing the last document queues a new one unless AutoCAD is
 * quitting.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel.Composition;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Customization;
using Autodesk.AutoCAD.EditorInput;
using Rennetor.LiveLink.AutoCAD.Common;
using Rennetor.LiveLink.AutoCAD.Dwg;
using Rennetor.LiveLink.AutoCAD.Enums;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using System.IO;
using System.Reflection;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    /// <summary>
    /// The metadata pair lets MEF consumers pick this part by the version value it carries.
    /// </summary>
    [PartMetadata("RennetorVersion", "5.1")]
    public class AutocadStateManager : IStateManager, IPartImportsSatisfiedNotification
    {
        #region fields

        /// <summary>
        /// Holds the LastOperation that the operation and error handlers write and
        /// OutputLastOperationMessage reads; it is created in InitializeSession, or lazily in
        /// LastOperationUpdated if still null.
        /// </summary>
        private IDataBag _DataBag;
        /// <summary>
        /// Shared session flags, written by the document and quiescent handlers and read by
        /// IsReadyForExecution, ActiveDocumentName and SyncContext; it is null until
        /// OnImportsSatisfied has run, so those properties need MEF composition first.
        /// </summary>
        private ISessionState _Session;
        /// <summary>
        /// Set by CheckTheme from the COLORTHEME system variable.
        /// </summary>
        private bool _IsDarkTheme;
        
        /// <summary>
        /// Required import, so composition fails without it; RegisterEvents subscribes to its
        /// LastOperationUpdate.
        /// </summary>
        [Import]
        public IDwgOperations _DwgOperations;
        public IAutoCadCommands _Commands;
        /// <summary>
        /// Optional import that stays null when no test automation part is present; its presence
        /// turns StopZeroDocuments on and enables the test command handlers.
        /// </summary>
        [Import(AllowDefault = true)]
        public ITestAutomation _TestCommands;
        /// <summary>
        /// Set only after RegisterEvents, so the next quiescent state with a document open runs the
        /// one-time ready-marking and menu setup, then clears it.
        /// </summary>
        private bool _Intializing = false;
        [Import]
        private IResource _ErrorResources;
        /// <summary>
        /// Captured from Active.Documents at start-up and refreshed on each DocumentBecameCurrent
        /// by writing the field directly, which bypasses the setter's state changes.
        /// </summary>
        private uint _DocumentCount;
        private IOperationsLog _OperationsLog = OperationsLog.Instance;
        
        #endregion fields

        #region properties

        /// <summary>
        /// When true, closing the last open document queues a new empty one so the count never
        /// stays at zero; the test commands toggle it and quitting on AutoCAD versions with major
        /// above 19 clears it.
        /// </summary>
        public bool StopZeroDocuments { get; set; }

        /// <summary>
        /// True only once a document has become current and has not since been deactivated or
        /// destroyed, or after the first quiescent state of initialization.
        /// </summary>
        public bool IsReadyForExecution
        {
            get { return _Session.IsDocumentCurrent && _Session.IsDocumentActive; }
        }

        public string ActiveDocumentName
        {
            get { return _Session.CurrentDocumentName; }
        }

        public IDataBag DataBag 
        {
            get { return this._DataBag; }
        }

        public SynchronizationContext SyncContext 
        {
            get { return _Session.AutocadSynchronizationContext; }
        }

        /// <summary>
        /// Assigning through the setter resets readiness: both branches clear IsDocumentCurrent and
        /// IsDocumentActive and differ only in the zero-document flag, so a count of 3 gives
        /// non-zero state and 0 gives zero state.
        /// </summary>
        public uint DocumentCount
        {
            get { return _DocumentCount; }
            private set
            {
                // The value is unsigned, so this branch and the one below together cover every
                // possible value.
                if (value > 0)
                {
                    _DocumentCount = value;
                    SetNonZeroDocumentState();
                }
                if (value == 0)
                {
                    _DocumentCount = value;
                    SetZeroDocumentState();
                }
            }
        }

        #endregion properties

        #region events

        /// <summary>
        /// Occurs when [external model program close].
        /// </summary>
        
        public event EventHandler ExternalModelProgramClose;

        /// <summary>
        /// Occurs when [document current].
        /// </summary>
        public event EventHandler DocumentCurrent;
        /// <summary>
        /// Occurs when [destroying document].
        /// </summary>
        public event EventHandler<DestroyingDocumentEventArgs> DestroyingDocument;

        #endregion events

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AutocadStateManager"/> class.
        /// </summary>
        public AutocadStateManager()
        {
            _OperationsLog.AddToLog("StateManager constructor");
        }

        #endregion constructors

        #region initialization

        /// <summary>
        /// Runs from OnImportsSatisfied before any event is registered, because the handlers read
        /// _Session and _DataBag.
        /// </summary>
        private void InitializeSession()
        {
            // Constructing a WinForms control installs a WindowsFormsSynchronizationContext on the
            // current thread when none exists, so the empty using block exists only for that side
            // effect.
            if (SynchronizationContext.Current == null)
            {
                using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
                {
                }
            }
            SynchronizationContext context = SynchronizationContext.Current;
            string contextMsg = context == null ? "sync context is null" : "sync context set correctly";
            _OperationsLog.AddToLog(contextMsg);
                    
            _DataBag = new DataBag();
                    
            // BeginQuit starts false so ApplicationContextAdd may add documents until AutoCAD
            // begins quitting.
            _Session = new SessionState
                            {
                                BeginQuit = false,
                                IsRennetorBridgeOpen = false,
                                AutocadSynchronizationContext = context
                            };
            // Active receives the same context so both sides post work to the same thread.
            Active.SyncContext = context;

            // Keeping at least one document open is enabled only when the test automation part was
            // imported.
            StopZeroDocuments = _TestCommands != null;
            // Assigns the field rather than DocumentCount, so the session flags are not reset
            // here.
            _DocumentCount = (uint)Active.Documents.Count;
        }

        /// <summary>
        /// Quiescent handlers attach to the editor of the current MDI document when one is open.
        /// Other documents get them when they become current.
        /// </summary>
        private void RegisterEvents()
        {
            _OperationsLog.AddToLog("StateManager Registering Events");
            Autodesk.AutoCAD.ApplicationServices.Application.BeginQuit += OnExternalModelProgramClose;
            _DwgOperations.LastOperationUpdate += LastOperationUpdated;
            Autodesk.AutoCAD.ApplicationServices.Document activeDocument = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            // With no document open at start-up, the quiescent handlers are attached later by
            // OnDocumentBecameCurrent.
            if (activeDocument != null)
            {
                activeDocument.Editor.EnteringQuiescentState += OnEnteringQuiescentState;
                activeDocument.Editor.LeavingQuiescentState += OnLeavingQuiescentState;
            }
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentBecameCurrent += OnDocumentBecameCurrent;
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentDestroyed += OnDocumentDestroyed;
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentToBeDestroyed += OnDocumentToBeDestroyed;
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentToBeDeactivated += OnDocumentToBeDeactivated;
            Autodesk.AutoCAD.ApplicationServices.Application.SystemVariableChanged += OnSystemVariableChanged;
        }

        private void RegisterCommandEvents()
        {
            _OperationsLog.AddToLog("registering command events");
            // Without the optional test part there is nothing to subscribe to and the method only
            // logs.
            if (_TestCommands != null)
            {
                _TestCommands.AllowZeroDocumentsCommand += OnAllowZeroDocumentsCommand;
                _TestCommands.StopZeroDocumentsCommand += OnStopZeroDocumentsCommand;
                _TestCommands.AutocadCommandsErrorCloseFailed += OnErrorCloseFailed;
                _TestCommands.AutocadCommandsErrorOpenFailed += OnErrorOpenFailed;
                _TestCommands.AutocadCommandsErrorQuitFailed += OnErrorQuitFailed;
            }
        }

        /// <summary>
        /// Detaches exactly the handlers RegisterCommandEvents attached, so calling it before
        /// re-registering avoids a second copy of each.
        /// </summary>
        private void DeregisterCommandEvents()
        {
            if (_TestCommands != null)
            {
                _TestCommands.StopZeroDocumentsCommand -= OnStopZeroDocumentsCommand;
                _TestCommands.AllowZeroDocumentsCommand -= OnAllowZeroDocumentsCommand;
                _TestCommands.AutocadCommandsErrorCloseFailed -= OnErrorCloseFailed;
                _TestCommands.AutocadCommandsErrorOpenFailed -= OnErrorOpenFailed;
                _TestCommands.AutocadCommandsErrorQuitFailed -= OnErrorQuitFailed;
                
            }
        }

        /// <summary>
        /// Only a reported change to COLORTHEME triggers a re-read; other system variables are
        /// ignored.
        /// </summary>
        private void OnSystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
        {
            if (e.Name == "COLORTHEME")
            {
                if (e.Changed)
                {
                    this.CheckTheme();
                }

            }
        }

        public void CheckTheme()
        {
            short colorTheme = (short)Application.GetSystemVariable("COLORTHEME");
            // A COLORTHEME value of 0 is treated as dark and any other value as light.
            _IsDarkTheme = colorTheme == 0 ? true : false;
        }
        
        /// <summary>
        /// Handles Application.BeginQuit.
        /// </summary>
        private void OnExternalModelProgramClose(object sender, EventArgs e)
        {
            // On AutoCAD builds whose major version is above 19, the zero-document guard is
            // dropped so closing documents while quitting does not queue new ones.
            if (Autodesk.AutoCAD.ApplicationServices.Application.Version.Major > 19)
            {
                this.StopZeroDocuments = false;
            }
            
            
            // Every step below, including setting BeginQuit, runs only when something has
            // subscribed to ExternalModelProgramClose.
            if (ExternalModelProgramClose != null)
            {
                // Set before any document closes during the quit so ApplicationContextAdd skips
                // adding a new document.
                _Session.BeginQuit = true;
                Constants constants = new Constants();
                // Constants reads the assembly configuration each time it is constructed; the menu
                // is unloaded only when that configuration was found.
                if (constants.LoadPartialMenuFile)
                {
                    Autodesk.AutoCAD.ApplicationServices.Application.UnloadPartialMenu(constants.PartialMenuFile);
                }
                

                // Logs are flushed before subscribers are told, so the file holds everything up to
                // the quit.
                _OperationsLog.WriteLogsToFile();
                this.ExternalModelProgramClose(this, EventArgs.Empty);
            }
            
        }
            
        /// <summary>
        /// Handler for IDwgOperations.LastOperationUpdate: copies the new result into the data bag
        /// and logs it.
        /// </summary>
        private void LastOperationUpdated(object sender, EventArgs e)
        {
            if (_DataBag == null)
            {
                _DataBag = new DataBag();
            }
            // A null result leaves the previous LastOperation in place, so the log below repeats
            // the older values.
            if (_DwgOperations.LastOperation != null)
            {
                _DataBag.LastOperation = _DwgOperations.LastOperation;
            }
            _OperationsLog.AddToLog("StateManager.LastOperationUpdated");
            this.OutputLastOperationMessage();
        }

        /// <summary>
        /// Logs each non-empty text field of LastOperation, then always logs the operation code.
        /// </summary>
        private void OutputLastOperationMessage()
        {
            if (!string.IsNullOrEmpty(_DataBag.LastOperation.Operation))
            {
                _OperationsLog.AddToLog("Operation: " + _DataBag.LastOperation.Operation);
            }
            if (!string.IsNullOrEmpty(_DataBag.LastOperation.LastError))
            {
                _OperationsLog.AddToLog("Last error: " + _DataBag.LastOperation.LastError);
            }
            if (!string.IsNullOrEmpty(_DataBag.LastOperation.LastWarning))
            {
                _OperationsLog.AddToLog("Last warning: " + _DataBag.LastOperation.LastWarning);
            }
            if (!string.IsNullOrEmpty(_DataBag.LastOperation.ErrorDescription))
            {
                _OperationsLog.AddToLog("Error description: " + _DataBag.LastOperation.ErrorDescription);
            }
            _OperationsLog.AddToLog("Operation success: " + _DataBag.LastOperation.OperationCode.ToString());
        }

        /// <summary>
        /// Removing the test handlers before adding them keeps one subscription per event when this
        /// runs more than once with _Commands set.
        /// </summary>
        private void OnNewAutoCadCommandInstance(object sender, EventArgs e)
        {
            if (_Commands != null)
            {
                DeregisterCommandEvents();
            }
            RegisterCommandEvents();
        }

        //for testing
        private void OnAllowZeroDocumentsCommand(object sender, EventArgs e)
        {
            this.StopZeroDocuments = false;
        }

        /// <summary>
        /// The three error handlers share a pattern: create LastOperation if missing, fill the
        /// error and its description from resource strings by key, and mark the code as Error.
        /// </summary>
        private void OnErrorQuitFailed(object sender, EventArgs e)
        {
            if (_DataBag.LastOperation == null)
            {
                _DataBag.LastOperation = new OperationReturn();
            }
            _DataBag.LastOperation.LastError = _ErrorResources.GetResourceString("Error_quit_Failed");
            _DataBag.LastOperation.ErrorDescription = _ErrorResources.GetResourceString("Error_quit_Failed_Description");
            _DataBag.LastOperation.OperationCode = OperationCode.Error;
            
        }

        private void OnErrorCloseFailed(object sender, EventArgs e)
        {
            if (_DataBag.LastOperation == null)
            {
                _DataBag.LastOperation = new OperationReturn();
            }
            _DataBag.LastOperation.LastError = _ErrorResources.GetResourceString("Error_close_Failed");
            _DataBag.LastOperation.ErrorDescription = _ErrorResources.GetResourceString("Error_close_Failed_Description");
            _DataBag.LastOperation.OperationCode = OperationCode.Error;
        }
        
        private void OnErrorOpenFailed(object sender, EventArgs e)
        {
            if (_DataBag.LastOperation == null)
            {
                _DataBag.LastOperation = new OperationReturn();
            }
            _DataBag.LastOperation.LastError = _ErrorResources.GetResourceString("Error_openModel_Failed");
            _DataBag.LastOperation.ErrorDescription = _ErrorResources.GetResourceString("Error_openModel_Failed_Description");
            _DataBag.LastOperation.OperationCode = OperationCode.Error;
        }

        private void OnStopZeroDocumentsCommand(object sender, EventArgs e)
        {
            this.StopZeroDocuments = true;
        }

        /// <summary>
        /// Runs before a document closes: clears readiness if it is the current one, drops its
        /// DocumentState, detaches the editor handlers, notifies DestroyingDocument subscribers,
        /// and may queue a replacement document.
        /// </summary>
        private void OnDocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
            _OperationsLog.AddToLog(String.Format("OnDocumentToBeDestroyed, {0}", e.Document.Name));
            // Only the current document's closing clears IsDocumentCurrent; closing a background
            // document keeps the session ready.
            if (_Session.CurrentDocumentName == e.Document.Name)
            {
                _Session.IsDocumentCurrent = false;
            }
            var msg = _Session.IsDocumentCurrent ? "OnDocumentToBeDestroyed, document ready" : "OnDocumentToBeDestroyed, document not ready";
            var quiescentMessage = _Session.IsQuiescent ? " autocad is quiescent " : " autocad is not quiescent ";
            _OperationsLog.AddToLog(msg + quiescentMessage + e.Document.Name);
            // Removes every DocumentState whose name matches, so duplicate entries for the same
            // name also go.
            _Session.Documents.RemoveAll(x => x.DocumentName == e.Document.Name);
            // Detaches from whichever document is MDI-active at this moment;
            // OnDocumentBecameCurrent re-attaches for the next current document.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.EnteringQuiescentState -= OnEnteringQuiescentState;
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.LeavingQuiescentState -= OnLeavingQuiescentState;
            
            DestroyingDocumentEventArgs args = new DestroyingDocumentEventArgs(e.Document.Name);
            if (DestroyingDocument != null)
            {
                DestroyingDocument(this, args);
            }

            if (StopZeroDocuments)
            {//close event not garaunteed to be fired during closing with multiple docs, this achieves the same thing
                // The sender is the DocumentManager collection raising the event.
                DocumentCollection localDM = (DocumentCollection)sender;
                // The collection still counts the closing document here, so a count of 1 means the
                // open-document count is about to reach 0.
                if (localDM.Count == 1)
                {//we are about to have a count of 0, add a document to prevent this.  can't use e.document.count, count not updated
                    // The add is queued to the application context, which can create a document
                    // while this document-context event is still running.
                    Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.ExecuteInApplicationContext(ApplicationContextAdd, null);
                }
            }
        }

        /// <summary>
        /// Callback for ExecuteInApplicationContext; the data argument is unused and any exception
        /// from Add is swallowed.
        /// </summary>
        private void ApplicationContextAdd(object data)
        {
            try 
            {
                //to prevent logging into TMP file if we are trying to close
                if (!this._Session.BeginQuit)
                {
                    // Skipped once BeginQuit is set so a quitting AutoCAD is not handed a new
                    // document.
                    Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Add("");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks AutoCAD as idle; during initialization it also marks the session ready and sets up
        /// the partial menu exactly once.
        /// </summary>
        private void OnEnteringQuiescentState(object sender, EventArgs e)
        {
            _OperationsLog.AddToLog(String.Format("OnEnteringQuiescent {0}", e));
            _Session.IsQuiescent = true;
            // Needs at least one open document; with none, the flag stays set and a later
            // quiescent state retries.
            if (_Intializing && Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Count > 0)
            {
                _OperationsLog.AddToLog("ExternalModelService.OnEnteringQuiescentState, initializing, setting livelink ready for operations");
                // Setting both flags makes IsReadyForExecution true.
                _Session.IsDocumentCurrent = true;
                _Session.IsDocumentActive = true;
                _Intializing = false;
                Constants constants = new Constants();

                // Removes other loaded copies of this plug-in's menu before loading its own, so
                // only one copy remains.
                if (constants.LoadPartialMenuFile)
                {
                    //check for other versions of the cuix file loaded, remove these.
                    string menuName = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("MENUNAME") as string;
                    // MENUNAME has no extension, so .cuix is added to open the main customization
                    // file, e.g. a menu name of acad opens acad.cuix.
                    menuName = menuName + ".cuix";
                    CustomizationSection customizationSection = new CustomizationSection(menuName);
                    System.Collections.Generic.List<string> partialMenusToUnload = new System.Collections.Generic.List<string>();
                    string partialMenuLocation = GetPartialMenuFileFullName();
                    // If the plug-in's own menu file is absent, nothing is unloaded or loaded.
                    if (File.Exists(partialMenuLocation))
                    {
                        // Candidates are loaded partial menus whose upper-cased path contains the
                        // marker substring.
                        foreach (string partialMenuLoaded in customizationSection.PartialCuiFiles)
                        {
                            if (partialMenuLoaded.ToUpperInvariant().Contains("LIVELINKFORCOMSOL"))
                            {
                                // Case-insensitive comparison keeps the plug-in's own file, loaded
                                // under any casing, from being unloaded.
                                if (!partialMenuLocation.ToUpperInvariant().Equals(partialMenuLoaded.ToUpperInvariant()))
                                {
                                    partialMenusToUnload.Add(partialMenuLoaded);
                                }
                            }
                        }
                        if (partialMenusToUnload != null && partialMenusToUnload.Count > 0)
                        {
                            foreach (string partialMenuToUnload in partialMenusToUnload)
                            {
                                Autodesk.AutoCAD.ApplicationServices.Application.UnloadPartialMenu(partialMenuToUnload);
                            }
                        }

                        // Loads the plug-in's menu after the other copies are gone.
                        Autodesk.AutoCAD.ApplicationServices.Application.LoadPartialMenu(partialMenuLocation);
                    }
                }
            }
            var msg = _Session.IsDocumentCurrent ? "OnEnteringQuiescent, document ready" : "OnEnteringQuiescent, document not ready";
            var quiescentMessage = _Session.IsQuiescent ? " autocad is quiescent " : " autocad is not quiescent ";
            _OperationsLog.AddToLog(msg + quiescentMessage);
        }

        /// <summary>
        /// Builds the menu path two levels above the assembly file: for an assembly at X\bin\a.dll,
        /// Parent is X\bin, Parent.Parent is X, and the result is X\Resources\ plus the configured
        /// menu file name.
        /// </summary>
        private static string GetPartialMenuFileFullName()
        {
            Constants constants = new Constants();
            string partialMenuFile = constants.PartialMenuFile;
            string location = Assembly.GetExecutingAssembly().Location;
            // DirectoryInfo is given the assembly's file path, so its Parent is the folder holding
            // the assembly.
            DirectoryInfo rootDirectory = new DirectoryInfo(location);
            string baseDirectory = rootDirectory.Parent.Parent.FullName;
            string partialMenuLocation = Path.Combine(baseDirectory.ToString(), "Resources" , partialMenuFile);
            return partialMenuLocation;
        }

        /// <summary>
        /// Marks AutoCAD as busy; the readiness flags are left unchanged and only logged.
        /// </summary>
        private void OnLeavingQuiescentState(object sender, EventArgs e)
        {
            _OperationsLog.AddToLog(String.Format("OnLeavingQuiescentState, {0}", e));
            _Session.IsQuiescent = false;
            var messageactive = _Session.IsDocumentActive ? "document active" : "document not active";
            var msg = _Session.IsDocumentCurrent ? "OnLeavingQuiescentState, document ready" : "OnLeavingQuiescentState, document not ready";
            var quiescentMessage = _Session.IsQuiescent ? " autocad is quiescent " : " autocad is not quiescent ";
            _OperationsLog.AddToLog(msg + quiescentMessage + messageactive);
            
        }
        
        private void OnDocumentBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {   //There is a transient state where an initial GetDynamicBlockProperties gets called where GetParametersFromActiveDocument fails 
            //there are no documents in documentmanager at this point.  Wait fro arrival of document, then set state, after that, 
            //a getactive prarameters will work.
            if (e.Document != null)
            {
                
                // Records the document as current and active, which makes IsReadyForExecution
                // true.
                _OperationsLog.AddToLog("OnDocumentBecameCurrent, " + e.Document.Name);

                _Session.IsDocumentCurrent = true;
                _Session.CurrentDocumentName = e.Document.Name;
                _Session.IsDocumentActive = true;

                // Clearing every entry first leaves only the entries named after the new document
                // marked current.
                _Session.Documents.ForEach(x => x.IsCurrent = false);
                _Session.Documents.ForEach(x =>
                {
                    if (x.DocumentName == e.Document.Name)
                    {
                        x.IsCurrent = true;
                    }
                }
                                 );
                // Refreshes the count without the property setter, which would reset the flags
                // just set above.
                _DocumentCount =(uint)Active.Documents.Count;
                // Attaches the idle and busy handlers to the new MDI-active document's editor,
                // matching the detach done on deactivation and destruction.
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.EnteringQuiescentState += OnEnteringQuiescentState;
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.LeavingQuiescentState += OnLeavingQuiescentState;
                if (DocumentCurrent != null)
                {
                    DocumentCurrent(this, EventArgs.Empty);
                }
            }
        }
        private void OnDocumentDestroyed(object sender, DocumentDestroyedEventArgs e)
        {
        }

        /// <summary>
        /// Clears activity for the outgoing document and detaches the editor handlers before
        /// another document becomes current.
        /// </summary>
        private void OnDocumentToBeDeactivated(object sender, DocumentCollectionEventArgs e)
        {
            _OperationsLog.AddToLog(String.Format("OnDocumentToBeDeactivated, {0}", e.Document.Name));

            // Only the current document's deactivation clears IsDocumentActive, which makes
            // IsReadyForExecution false until a document becomes current again.
            if (_Session.CurrentDocumentName == e.Document.Name)
            {
                _Session.IsDocumentActive = false;
            }
            // Marks every DocumentState with the outgoing name as inactive.
            _Session.Documents.ForEach(x =>
            {
                if (x.DocumentName == e.Document.Name)
                {
                    x.IsActive = false;
                }
            });
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.EnteringQuiescentState -= OnEnteringQuiescentState;
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.LeavingQuiescentState -= OnLeavingQuiescentState;
        }

        /// <summary>
        /// Undoes the application, document-manager and DWG-operation subscriptions made in
        /// RegisterEvents.
        /// </summary>
        public void DeregisterEvents()
        {
            Autodesk.AutoCAD.ApplicationServices.Application.BeginQuit -= OnExternalModelProgramClose;
            _DwgOperations.LastOperationUpdate -= LastOperationUpdated;
            // Reads MdiActiveDocument, so a document must be open when this is called.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.EnteringQuiescentState -= OnEnteringQuiescentState;
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.LeavingQuiescentState -= OnLeavingQuiescentState;
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentBecameCurrent -= OnDocumentBecameCurrent;
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentDestroyed -= OnDocumentDestroyed;
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentToBeDestroyed -= OnDocumentToBeDestroyed;
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.DocumentToBeDeactivated -= OnDocumentToBeDeactivated;
            Autodesk.AutoCAD.ApplicationServices.Application.SystemVariableChanged -= OnSystemVariableChanged;
        }

        /// <summary>
        /// Both state helpers clear current and active, so readiness must be re-established by a
        /// DocumentBecameCurrent or the initializing quiescent state.
        /// </summary>
        private void SetNonZeroDocumentState()
        {
            _Session.IsDocumentActive = false;
            _Session.IsDocumentCurrent = false;
            _Session.IsZeroDocumentState = false;
        }

        private void SetZeroDocumentState()
        {
            _Session.IsDocumentActive = false;
            _Session.IsDocumentCurrent = false;
            _Session.IsZeroDocumentState = true;
        }

        #endregion supporting functions

        #region import support

        /// <summary>
        /// Called by MEF after every import is set, so _DwgOperations is available to
        /// RegisterEvents.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Must precede RegisterEvents because the handlers use _Session and _DataBag.
            InitializeSession();
            RegisterEvents();
            // Armed last, so only a quiescent state arriving after all subscriptions are in place
            // performs the one-time setup.
            _Intializing = true;
            _OperationsLog.AddToLog("StateManager initialized");
        }

        #endregion import support
    }
}
