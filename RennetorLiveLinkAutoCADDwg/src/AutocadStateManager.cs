/*
 * Tracks which AutoCAD drawing is current and active, whether the editor is idle, and how many
 * drawings are open, keeping these flags in a session object that others read through
 * IsReadyForExecution, ActiveDocumentName and SyncContext. MEF builds the part; once imports are
 * set it creates the session, captures the thread's synchronization context and subscribes to
 * AutoCAD application and document events. Handlers update the session as drawings become current,
 * are deactivated or are destroyed, and re-raise DocumentCurrent, DestroyingDocument and
 * ExternalModelProgramClose. The first idle moment after start-up loads the partial menu from the
 * Resources folder, and with StopZeroDocuments on, closing the last drawing opens an empty one.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Customization;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

using Rennetor.LiveLink.AutoCAD.Core;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using System.Collections.Concurrent;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    /// <summary>
    /// State is stored here
    /// </summary>
    [PartMetadata("RennetorVersion", "5.2a")]

    public class AutocadStateManager : IStateManager, IPartImportsSatisfiedNotification
    {
        #region Events
        /// <summary>
        /// Raised before the application is closed
        /// </summary>
        public event EventHandler ExternalModelProgramClose;

        /// <summary>
        /// Raised after the document state has been updated
        /// </summary>
        public event EventHandler DocumentCurrent;

        /// <summary>
        /// Raised before the document is destroyed
        /// </summary>
        public event EventHandler<DestroyingDocumentEventArgs> DestroyingDocument;
        #endregion

        #region  Fields
        // This is used to maintain the session state    
        ISessionState _Session;

        /// <summary>
        /// When true, closing the last drawing opens a new empty one so the transfer to Rennetor
        /// can still run.
        /// </summary>
        public bool StopZeroDocuments { get; set; }

        /// <summary>
        /// Not changed in this class; while a caller holds it true, IsReadyForExecution reports
        /// false even with a current, active drawing.
        /// </summary>
        public bool ExecutingCommands { get; set; }

        /// <summary>
        /// Ready needs all three at once: the session marks a drawing current, marks it active, and
        /// no commands are running; deactivation or destruction clears the first two.
        /// </summary>
        public bool IsReadyForExecution
        {
            get
            {
                // Object is ready only if document is current and active
                return (_Session.IsDocumentCurrent && _Session.IsDocumentActive) && (!ExecutingCommands);
            }
        }

        /// <summary>
        /// Comes from the session as last set by OnDocumentBecameCurrent, not from AutoCAD
        /// directly, so it keeps the old name after that drawing is destroyed.
        /// </summary>
        public string ActiveDocumentName { get { return _Session.CurrentDocumentName; } }

        /// <summary>
        /// Context captured on the thread that ran InitializeSession; work posted to it runs on
        /// that thread.
        /// </summary>
        public System.Threading.SynchronizationContext SyncContext { get { return _Session.AutocadSynchronizationContext; } }

        /// <summary>
        /// True if dark theme
        /// </summary>
        bool _IsDarkTheme;

        #region Imports
        /// <summary>
        /// DWG Operations interface, needed when transferring parameters
        /// </summary>
        [Import]
        public IDwgOperations _DwgOperations;

        /// <summary>
        /// Interface to AutoCAD commands
        /// </summary>
        public IAutoCadCommands _Commands;

        /// <summary>
        /// Support for test only
        /// </summary>
        [Import(AllowDefault = true)]
        public ITestAutomation _TestCommands;

        /// <summary>
        /// Raised at the end of OnImportsSatisfied and cleared by the first quiescent event with a
        /// drawing open, so the menu set-up in OnEnteringQuiescentState runs once.
        /// </summary>
        bool _Intializing;
        #endregion

        uint _DocumentCount;
        public uint DocumentCount
        {
            get { return _DocumentCount; }
            // Only writes through this setter touch the session flags; InitializeSession and
            // OnDocumentBecameCurrent write _DocumentCount directly and leave the flags alone.
            private set
            {
                // Both branches clear current and active and differ only in IsZeroDocumentState,
                // e.g. setting 0 marks the zero-document state while setting 3 clears it.
                if (value > 0)
                {
                    // Update local
                    _DocumentCount = value;

                    // Set state        
                    SetNonZeroDocumentState();
                }
                if (value == 0)
                {
                    // Update local
                    _DocumentCount = value;

                    // Set state        
                    SetZeroDocumentState();
                }
            }
        }
        #endregion

        #region Implementation
        /// <summary>
        /// Must run before any handler fires, since every handler dereferences _Session;
        /// StopZeroDocuments starts on only when test automation was imported.
        /// </summary>
        void InitializeSession()
        {
            // Support automation script
            if (SynchronizationContext.Current == null)
                using (Form form = new Form()) { }

            // Creating a Form installs a WindowsFormsSynchronizationContext on this thread when
            // none exists, so Current is not null here.
            SynchronizationContext context = SynchronizationContext.Current;

            // Manage Session variables
            _Session = new SessionState
            {
                BeginQuit = false,
                IsRennetorBridgeOpen = false,
                AutocadSynchronizationContext = context
            };

            // Set static context
            Active.SyncContext = context;

            // Check for test
            StopZeroDocuments = (_TestCommands != null);

            // Setup current
            _DocumentCount = (uint)Active.Documents.Count;
        }

        /// <summary>
        /// Quiescent handlers attach only to the current drawing's editor; OnDocumentBecameCurrent
        /// attaches them to each newly current drawing and OnDocumentToBeDeactivated detaches them,
        /// so they follow the active editor.
        /// </summary>
        void RegisterEvents()
        {
            AcadApp.BeginQuit += OnExternalModelProgramClose;
            // With no document active, the handlers attach when a document becomes current.
            Document activeDocument = AcadApp.DocumentManager.MdiActiveDocument;
            if (activeDocument != null)
            {
                activeDocument.Editor.EnteringQuiescentState += new EventHandler(OnEnteringQuiescentState);
                activeDocument.Editor.LeavingQuiescentState += new EventHandler(OnLeavingQuiescentState);
            }
            AcadApp.DocumentManager.DocumentBecameCurrent += new DocumentCollectionEventHandler(OnDocumentBecameCurrent);
            AcadApp.DocumentManager.DocumentToBeDestroyed += new DocumentCollectionEventHandler(OnDocumentToBeDestroyed);
            AcadApp.DocumentManager.DocumentToBeDeactivated += new DocumentCollectionEventHandler(OnDocumentToBeDeactivated);
            AcadApp.SystemVariableChanged += new SystemVariableChangedEventHandler(OnSystemVariableChanged);
        }

        /// <summary>
        /// Lets test automation switch StopZeroDocuments off and on through its two commands;
        /// without test automation nothing is hooked.
        /// </summary>
        void RegisterCommandEvents()
        {
            // Support tests
            if (_TestCommands != null)
            {
                _TestCommands.AllowZeroDocumentsCommand += new EventHandler(OnAllowZeroDocumentsCommand);
                _TestCommands.StopZeroDocumentsCommand += new EventHandler(OnStopZeroDocumentsCommand);
            }
        }

        /// <summary>
        /// Mirror of RegisterCommandEvents, detaching the same two handlers.
        /// </summary>
        void DeregisterCommandEvents()
        {
            // Support tests
            if (_TestCommands != null)
            {
                _TestCommands.StopZeroDocumentsCommand -= new EventHandler(OnStopZeroDocumentsCommand);
                _TestCommands.AllowZeroDocumentsCommand -= new EventHandler(OnAllowZeroDocumentsCommand);
            }
        }

        void OnSystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
        {
            // Only check for theme
            if (e.Name == "COLORTHEME")
            {
                if (e.Changed)
                    CheckTheme();
            }
        }

        /// <summary>
        /// Is AutoCAD available
        /// </summary>
        /// <returns>true if available, otherwise false</returns>
        public bool IsAutocadAvailable()
        {
            // Each check guards the next: false while there is no document manager, no drawing
            // open, or a drawing without a database.
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager == null || Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument == null || Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database == null)
                return false;

            return true;
        }

        /// <summary>
        /// Return if document is read only; Typically means not current or check for permission
        /// </summary>
        /// <returns>true if read only, otherwise false</returns>
        public bool IsActiveDocumentReadOnly()
        {
            // Reports true when no drawing is active, because Active.IsReadOnlyDocument treats a
            // missing document as read-only.
            bool isReadOnly = Active.IsReadOnlyDocument;
            
            return isReadOnly;
        }

        /// <summary>
        /// GetSystemVariable returns a boxed value; the short cast unboxes it, and a value of 0 is
        /// stored as dark theme.
        /// </summary>
        public void CheckTheme()
        {
            // Light/dark theme switch on changed
            _IsDarkTheme = (short) AcadApp.GetSystemVariable("COLORTHEME") == 0;
        }

        void OnExternalModelProgramClose(object sender, EventArgs e)
        {
            // On hosts whose major version is above 19, quitting turns StopZeroDocuments off so
            // closing the remaining drawings does not reopen an empty one.
            if (AcadApp.Version.Major > 19)
            {
                // GEOMLLBUG-6730 fix for Autocad 2019 due its newer behavor
                StopZeroDocuments = false;
            }

            // BeginQuit is flagged and the partial menu unloaded only when something subscribes to
            // ExternalModelProgramClose; BeginQuit also stops ApplicationContextAdd from adding a
            // drawing.
            if (ExternalModelProgramClose != null)
            {
                // Mark Session closing
                _Session.BeginQuit = true;
                Constants c = new Constants();
                // GEOMLLBUG-5957 Getting rid of extra .exe.lnk file created.
                Autodesk.AutoCAD.ApplicationServices.Application.UnloadPartialMenu(c.PartialMenuFile);
                ExternalModelProgramClose(this, EventArgs.Empty);
            }
        }

        void OnAllowZeroDocumentsCommand(object sender, EventArgs e)
        {
            StopZeroDocuments = false;
        }

        void OnStopZeroDocumentsCommand(object sender, EventArgs e)
        {
            StopZeroDocuments = true;
        }

        /// <summary>
        /// Document is destroyed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
            // Set current
            if (_Session.CurrentDocumentName == e.Document.Name)
                _Session.IsDocumentCurrent = false;

            // Delete
            _Session.Documents.RemoveAll(x => x.DocumentName == e.Document.Name);

            // Detaches from the drawing AutoCAD reports as active at this moment; removing a
            // handler that is not attached does nothing.
            AcadApp.DocumentManager.MdiActiveDocument.Editor.EnteringQuiescentState -= new EventHandler(OnEnteringQuiescentState);
            AcadApp.DocumentManager.MdiActiveDocument.Editor.LeavingQuiescentState -= new EventHandler(OnLeavingQuiescentState);

            // Fire destroy
            DestroyingDocumentEventArgs args = new DestroyingDocumentEventArgs(e.Document.Name);
            // Listeners get the destroyed drawing's name after the session has already dropped it
            // from Documents.
            if (DestroyingDocument != null)
                DestroyingDocument(this, args);

            if (StopZeroDocuments)
            {
                // Add one here, otherwise AutoCAD closes before we can transfer to Rennetor
                DocumentCollection dc = sender as DocumentCollection;
                // Count still includes the drawing being destroyed, so 1 means it is the last:
                // closing the only open drawing queues ApplicationContextAdd, while closing one of
                // two does not.
                if (dc.Count == 1)
                {
                    // ExecuteInApplicationContext runs the callback in application context rather
                    // than in the closing drawing's document context, which is where a new
                    // document can be added.
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.ExecuteInApplicationContext(ApplicationContextAdd, null);
                }
            }
        }

        private void ApplicationContextAdd(object data)
        {
            try
            {
                // Skips the add once quitting has started; any exception from Add is swallowed so
                // it does not escape into AutoCAD.
                if (!_Session.BeginQuit)
                    AcadApp.DocumentManager.Add(string.Empty);
            }
            catch { }
        }

        /// <summary>
        /// Resolves the menu file two levels above this assembly's file: for a.dll in X\bin, the
        /// file's Parent is X\bin and Parent.Parent is X, giving
        /// X\Resources\&lt;PartialMenuFile&gt;.
        /// </summary>
        private static string GetPartialMenuFileFullName(string menuFileName)
        {
            Constants c = new Constants();
            string startupFileName = c.PartialMenuFile;

            // GEOMLLBUG-5963 Path is resolved relative to the executing assembly.
            string executingAssemblyLocation = Assembly.GetExecutingAssembly().Location;
            DirectoryInfo executingAssemblyDirInfo = new DirectoryInfo(executingAssemblyLocation);
            string executingAssemblyParentDirParent = executingAssemblyDirInfo.Parent.Parent.FullName;
            string pathToStartupFile = Path.Combine(executingAssemblyParentDirParent.ToString(), "Resources", startupFileName);

            return pathToStartupFile;
        }

        /// <summary>
        /// The first idle moment with a drawing open finishes start-up: it marks the session
        /// current and active, then replaces stale matching partial menus with the one under
        /// Resources.
        /// </summary>
        void OnEnteringQuiescentState(object sender, EventArgs e)
        {
            // Flag                
            _Session.IsQuiescent = true;

            // Intializing on the first time only
            if (_Intializing && Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count > 0)
            {
                _Session.IsDocumentCurrent = true;
                _Session.IsDocumentActive = true;

                _Intializing = false;
                

                Constants cnsts = new Constants();
                // Get name of cui file
                string menuName = AcadApp.GetSystemVariable("MENUNAME") as string;
                // Appends .cuix to MENUNAME to name the main customization file that
                // CustomizationSection opens.
                menuName = menuName+".cuix";

                CustomizationSection cs = new CustomizationSection(menuName);

                // Matches are gathered first and unloaded afterwards, so PartialCuiFiles is not
                // changed while it is being enumerated; comparison ignores case and skips our own
                // path.
                List<string> foundPartials = new List<string>();
                string pathToStartupFile = GetPartialMenuFileFullName(cnsts.PartialMenuFile);
                // When the Resources file is missing no menus change, though the session flags
                // above are still set.
                if (File.Exists(pathToStartupFile))
                {
                    // GEOMLLBUG-5956 Removed duplicate Rennetor Cui entries from Autocad Menu Customization UI save pop-up.
                    foreach (string partial in cs.PartialCuiFiles)
                    {
                        // Check, exclude ours
                        if (partial.ToUpperInvariant().Contains("LIVELINKFORCOMSOL") && !(pathToStartupFile.ToUpperInvariant().Equals(partial.ToUpperInvariant())))
                        {
                            // remove, two unloads .cui will fail
                            foundPartials.Add(partial);
                        }
                    }

                    // Unload Rennetor Toolpalette in case of upgrading Livelinks
                    if (foundPartials != null && foundPartials.Count > 0)
                    {
                        foreach (string cui in foundPartials)
                        {
                            AcadApp.UnloadPartialMenu(cui);
                        }
                    }

                    // Load
                    // Check first
                    bool load = true;
                    // A case-insensitive match of our path anywhere in the list skips the add.
                    foreach (string partial in cs.PartialCuiFiles)
                    {
                        if (partial.ToUpperInvariant().Equals(pathToStartupFile.ToUpperInvariant()))
                        {
                            // Found, don't load
                            load = false;
                            break;
                        }
                    }

                    if (load)
                    {
                        // The main file is saved before ReloadAllMenus, so the reload reads a file
                        // that already lists the new partial.
                        cs.AddPartialMenu(pathToStartupFile);
                        cs.Save();
                        Autodesk.AutoCAD.ApplicationServices.Application.ReloadAllMenus();
                    }
                }
            }
        }

        void OnLeavingQuiescentState(object sender, EventArgs e)
        {
            // Flag                
            _Session.IsQuiescent = false;
        }

        /// <summary>
        /// Marks the session current and active and mirrors it in Documents: every entry is cleared
        /// first, then each entry with the new drawing's name is set, so only that name ends up
        /// current.
        /// </summary>
        void OnDocumentBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {
            if (e.Document!=null)
            {
                // set current and active
                _Session.IsDocumentCurrent = true;
                _Session.CurrentDocumentName = e.Document.Name;
                _Session.IsDocumentActive = true;

                _Session.Documents.ForEach(x => { x.IsCurrent = false; });
                _Session.Documents.ForEach(x => { if (x.DocumentName == e.Document.Name) x.IsCurrent = true; });

                // Update counter
                _DocumentCount = (uint)Active.Documents.Count;

                // Hook this here
                AcadApp.DocumentManager.MdiActiveDocument.Editor.EnteringQuiescentState+= new EventHandler(OnEnteringQuiescentState);
                // These handlers come off again in OnDocumentToBeDeactivated when this drawing
                // loses focus.
                AcadApp.DocumentManager.MdiActiveDocument.Editor.LeavingQuiescentState += new EventHandler(OnLeavingQuiescentState);

                // DocumentCurrent fires only after flags, count and handlers are updated, so
                // subscribers see the new state.
                if (DocumentCurrent != null)
                    DocumentCurrent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only the active flag drops; IsDocumentCurrent stays set, so IsReadyForExecution is false
        /// until the next DocumentBecameCurrent.
        /// </summary>
        void OnDocumentToBeDeactivated(object sender, DocumentCollectionEventArgs e)
        {
            // Set current
            if (_Session.CurrentDocumentName == e.Document.Name)
                _Session.IsDocumentActive = false;

            _Session.Documents.ForEach(x => { if (x.DocumentName == e.Document.Name) x.IsActive = false; });

            AcadApp.DocumentManager.MdiActiveDocument.Editor.EnteringQuiescentState -= new EventHandler(OnEnteringQuiescentState);
            AcadApp.DocumentManager.MdiActiveDocument.Editor.LeavingQuiescentState -= new EventHandler(OnLeavingQuiescentState);
        }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Undoes RegisterEvents; removing with a fresh delegate works because delegates to the
        /// same method on the same instance compare equal.
        /// </summary>
        public void DeregisterEvents()
        {
            AcadApp.BeginQuit -= OnExternalModelProgramClose;
            AcadApp.DocumentManager.MdiActiveDocument.Editor.EnteringQuiescentState -= new EventHandler(OnEnteringQuiescentState);
            AcadApp.DocumentManager.MdiActiveDocument.Editor.LeavingQuiescentState -= new EventHandler(OnLeavingQuiescentState);
            AcadApp.DocumentManager.DocumentBecameCurrent -= new DocumentCollectionEventHandler(OnDocumentBecameCurrent);
            AcadApp.DocumentManager.DocumentToBeDestroyed -= new DocumentCollectionEventHandler(OnDocumentToBeDestroyed);
            AcadApp.DocumentManager.DocumentToBeDeactivated -= new DocumentCollectionEventHandler(OnDocumentToBeDeactivated);
            AcadApp.SystemVariableChanged -= new SystemVariableChangedEventHandler(OnSystemVariableChanged);
        }

        /// <summary>
        /// Reached only from the DocumentCount setter; with current and active cleared, a later
        /// DocumentBecameCurrent must set them again before IsReadyForExecution can be true.
        /// </summary>
        void SetNonZeroDocumentState()
        {
            // should be set already, just in case
            _Session.IsDocumentActive = false;
            _Session.IsDocumentCurrent = false;
            _Session.IsZeroDocumentState = false;
        }

        /// <summary>
        /// Marks the zero-document state; IsDocumentCurrent and IsDocumentActive stay false until a
        /// drawing becomes current.
        /// </summary>
        void SetZeroDocumentState()
        {
            // should be set already, just in case
            _Session.IsDocumentActive = false;
            _Session.IsDocumentCurrent = false;
            _Session.IsZeroDocumentState = true;
        }
        #endregion
        #region IPartImportsSatisfiedNotification Members

        /// <summary>
        /// MEF calls this after imports are set, so _TestCommands is known before InitializeSession
        /// reads it; the session must exist before RegisterEvents hooks handlers that use it, and
        /// _Intializing is raised last.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Set up session
            InitializeSession();

            RegisterEvents();

            _Intializing = true;
        }
        #endregion

        /// <summary>
        /// Empty: all set-up waits for OnImportsSatisfied, so a manager built outside MEF has no
        /// session.
        /// </summary>
        public AutocadStateManager()
        {
        }
    }
}
