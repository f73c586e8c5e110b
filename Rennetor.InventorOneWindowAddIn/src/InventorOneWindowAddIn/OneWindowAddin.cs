/*
 * Connects an Inventor add-in to a simulation modeling session and relays calls between the two
 * sides. Logging is set up in the constructor. The ribbon, selection, graphics, file and
 * session-start handlers are wired together on the first NewModelSession call; after that, the
 * entry points below forward requests to them and move selection work onto the UI thread of the
 * optional views tab control when needed. The static ImportFinalizedGeometry flag ties
 * TransferGeometryToCad and IsGeomPresentInHost together: while it is set, geometry is imported
 * and presence is checked by id. PreferenceHandler keeps four save settings in step with session
 * preferences in both directions, using a flag so that its own writes are not echoed back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.XPath;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling;
using Rennetor.ComAddIn.AddIn.Test;
using Rennetor.ComAddIn.AddIn.UserControls;
using Rennetor.InventorOneWindowAddIn.Common;
using Rennetor.InventorOneWindowAddIn.FileHandling;
using Rennetor.InventorOneWindowAddIn.Graphics;
using Rennetor.InventorOneWindowAddIn.Properties;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
using Inventor;
using Environment = Inventor.Environment;
using File = System.IO.File;

namespace Rennetor.InventorOneWindowAddIn
{
    internal partial class OneWindowAddin : AutomationInterface
    {
        /// <summary>
        /// Client id passed to the GraphicsHandler constructor in InitGraphicsHandler.
        /// </summary>
        private const string m_clientId = "9d2689b8-6b41-4dca-8acb-cda3c83275b9";
        private Inventor.Application m_inventorApplication;
        internal FileUIEvents m_FileUIEvents;
        public Inventor.ApplicationEvents m_ApplicationEvents;
        private Inventor.UserInterfaceEvents m_userInterfaceEvents;
        private CsResources m_csResources;

        internal RibbonHandler m_ribbonHandler;
        private EmbeddedControlsHandler m_embeddedControlsHandler;
        private CommandsHandler m_commandsHandler;
        private SelectionHandler m_selectionHandler;
        private GraphicsHandler m_graphicsHandler;
        private InventorProgressHandler m_progressHandler;
        internal FileHandler m_fileHandler;
        private IxteTiaHandler m_ixteTiaHandler;
        private RecentFilesHandler m_recentFilesHandler;
        private AutomationHandler m_automationHandler;

        private LogControl m_logControl;

        private bool m_csTestRun;
        private InventorTestRunner m_testRunner;

        private SessionStartHandling sessionStartHandling;
        private readonly string m_serverId;

        /// <summary>
        /// Static flag shared by TransferGeometryToCad and IsGeomPresentInHost;
        /// TransferGeometryToCad clears it after one successful import, so later transfers only
        /// update the current geometry id.
        /// </summary>
        internal static bool ImportFinalizedGeometry;

        private LiveLinkAutomationHandler liveLinkAutomationHandler;
        private LogHandler LogHandler { get; set; }
        private Addin m_addin = new Addin(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
        private readonly ResourceUnpacker resourceUnpacker = new ResourceUnpacker(Addin.ProductName, CsPaths.CsSettingsFolder, false, false, "");

        /// <summary>
        /// Logging is set up here, before any Inventor objects are assigned, so each handler class
        /// that receives the shared LogHandler can log from its first use.
        /// </summary>
        public OneWindowAddin(string serverId)
        {
            m_serverId = serverId;
            SetupLogHandler();
        }

        /// <summary>
        /// Builds the shared LogHandler, optionally adds file output named in an ini file beside
        /// the assembly, and hands the same instance to the static LogHandler properties of the
        /// other handler classes. An exception while reading the ini file is only traced, and those
        /// static properties are then left without the shared instance.
        /// </summary>
        private void SetupLogHandler()
        {
            try
            {
                LogHandler = new LogHandler();
                LogHandler.LogToDebug = true;

                // Look for override of log-file in comsoladdin.ini, if such file exists.
                string dir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                if (dir != null)
                {
                    DirectoryInfo di = new DirectoryInfo(dir);
                    FileInfo[] fi = null;

                    // The registry debug setting picks which of the two ini names is searched;
                    // GetFiles with a plain name returns zero or one match, so fi[0] is that file
                    // when present.
                    fi = di.GetFiles(Addin.GetDebugRegistrySetting() ? "comsoladdindebug.ini" : "comsoladdin.ini");

                    if (fi.Length > 0)
                    {
                        string[] lines = File.ReadAllLines(fi[0].FullName);
                        if (lines.Any(l => l.StartsWith("-Dcs.owlogfile")))
                        {
                            // Takes the text between the first '=' and any second '='; for the
                            // line "-Dcs.owlogfile=C:\logs\ow.log" the result is "C:\logs\ow.log".
                            // A matching line with no '=' throws IndexOutOfRangeException, which
                            // the catch below only traces.
                            string logfile = lines.Where(l => l.StartsWith("-Dcs.owlogfile")).FirstOrDefault().Split('=')[1];

                            // File logging is enabled only when the folder of the named log file
                            // already exists; the file itself may be new.
                            if (logfile != null && Directory.Exists(Path.GetDirectoryName(logfile)))
                            {
                                LogHandler.AddLogOutputFiles(new FileInfo(logfile));
                                LogHandler.LogToFiles = true;
                            }

                        }
                    }
                }

                Common.Utils.LogHandler = LogHandler;
                IxteTiaHandler.LogHandler = LogHandler;
                FileHandler.LogHandler = LogHandler;
                GraphicsHandler.LogHandler = LogHandler;
                SessionStartHandling.LogHandler = LogHandler;
                CommandsHandler.LogHandler = LogHandler;
                ResourceHandler.LogHandler = LogHandler;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
            finally
            {
                // Runs even when the ini handling failed, so a fixed temp folder, if present,
                // still gets its own log file in addition to any ini-configured one.
                if (Directory.Exists("C:\\RennetorTemp"))
                {
                    LogHandler.AddLogOutputFiles(new FileInfo("C:\\RennetorTemp\\InventorOneWindow.log"));
                    LogHandler.LogToFiles = true;
                }
                LogHandler.Log("LogHandler is setup (" + DateTime.Now.ToLocalTime() + "):");
            }
        }

        /// <summary>
        /// Lets the user keep or discard unsaved session changes when the linked Inventor document
        /// is about to close. The prompt appears only in the before phase, only for the document
        /// held as ModelingDocument, and only when the session reports unsaved changes and the
        /// Inventor document is dirty as well; in every other case the close proceeds.
        /// </summary>
        private void ApplicationEvents_OnCloseDocument(_Document DocumentObject, string FullDocumentName, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            HandlingCode = HandlingCodeEnum.kEventHandled;

            if (m_commandsHandler.IsRennetorStarted &&
                m_fileHandler != null && m_commandsHandler != null && m_fileHandler.ModelingDocument != null
                && BeforeOrAfter == EventTimingEnum.kBefore
                && m_fileHandler.ModelingDocument.Equals(DocumentObject)
                && CsCommands.GetDirty.Invoke() && m_fileHandler.ModelingDocument.Dirty
               )
            {
                var saveModel = m_fileHandler.AskIfSaveMphWhenClosingModelingDocumentWithoutSaving();
                // A false answer cancels the close by returning kEventCanceled; true lets Inventor
                // continue closing.
                if (!saveModel)
                {
                    HandlingCode = HandlingCodeEnum.kEventCanceled;
                }
            }
        }

        /// <summary>
        /// Once Inventor reports it is ready (the after phase), a test session is started
        /// immediately; the before phase only marks the event handled.
        /// </summary>
        private void ApplicationEvents_OnReady(EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            if (BeforeOrAfter == EventTimingEnum.kAfter)
            {
                StartTest();
                HandlingCode = HandlingCodeEnum.kEventNotHandled;
            }
            else
            {
                HandlingCode = HandlingCodeEnum.kEventHandled;
            }
        }

        /// <summary>
        /// Runs a self-contained test: it marks the run as a test, creates a new part holding a
        /// solid sphere of radius 10 at the origin, and starts a model session while that part is
        /// still open. The part is closed only after NewModelSession returns.
        /// </summary>
        private void StartTest()
        {
            CreateInventorTestRunner();

            var modelSessionSelection = new NewModelSessionSelection(ModelLoadOption.NewModelFromCadDoc,"","","");
            var doc = m_inventorApplication.Documents.Add(DocumentTypeEnum.kPartDocumentObject, "", true) as PartDocument;

            var body = m_inventorApplication.TransientBRep.CreateSolidSphere(m_inventorApplication.TransientGeometry.CreatePoint(0, 0, 0), 10);
            doc.ComponentDefinition.Features.NonParametricBaseFeatures.Add(body);
            NewModelSession(modelSessionSelection);

            // Close(true) skips the save prompt, so the test part is discarded.
            doc.Close(true);
        }

        /// <summary>
        /// Sets the test flag and copies it to an existing SessionStartHandling; if that object is
        /// created later, NewModelSession passes m_csTestRun to its constructor instead. The runner
        /// is created once, reused on later calls, and published to the static
        /// TestCommandHandler.CADTestRunner.
        /// </summary>
        internal void CreateInventorTestRunner()
        {
            m_csTestRun = true;

            if (sessionStartHandling != null)
                sessionStartHandling.m_csTestRun = m_csTestRun;


            if (m_testRunner == null)
            {
                m_testRunner = new InventorTestRunner(m_inventorApplication, m_commandsHandler, m_embeddedControlsHandler, LogHandler);
            }

            InventorAddinTestRunner = m_testRunner;
            TestCommandHandler.CADTestRunner = InventorAddinTestRunner;
        }

        /// <summary>
        /// The first call builds the whole handler graph and stores it in sessionStartHandling;
        /// later calls go straight to its NewModelSession. Order matters: the graphics handler must
        /// exist before the LiveLink handler is attached to it, and each handler passed to
        /// SessionStartHandling must already be assigned.
        /// </summary>
        private void NewModelSession(INewModelSessionSelection modelSessionSelection)
        {
            if (sessionStartHandling == null)
            {
                m_ixteTiaHandler = new IxteTiaHandler(m_inventorApplication, m_fileHandler, m_ribbonHandler)
                {
                    EmbeddedControlsHandler = m_embeddedControlsHandler,
                    SynchronizationControl = m_embeddedControlsHandler.OptionalViewsTabControl
                };


                // Control.Invoke throws InvalidOperationException when the control has no window
                // handle yet, so the handle is created first.
                if (!m_embeddedControlsHandler.OptionalViewsTabControl.IsHandleCreated)
                {
                    m_embeddedControlsHandler.OptionalViewsTabControl.CreateControl();
                }
                // Invoke blocks until InitGraphicsHandler has run on the control's UI thread, so
                // m_graphicsHandler is set before the lines below use it.
                m_embeddedControlsHandler.OptionalViewsTabControl.Invoke(new MethodInvoker(InitGraphicsHandler));

                // The version name is reshaped by dropping leading 'v' characters and inserting a
                // dot after the first character: "v61" becomes "61" and then "6.1". An empty
                // result makes Insert throw.
                liveLinkAutomationHandler = new LiveLinkAutomationHandler(m_inventorApplication, Addin.VersionName.TrimStart('v').Insert(1, "."), m_serverId, LogHandler);
                m_graphicsHandler.LiveLinkAutomationHandler = liveLinkAutomationHandler;

                m_embeddedControlsHandler.CreateDockableWindows();

                sessionStartHandling = new SessionStartHandling(m_inventorApplication,
                     m_ixteTiaHandler, m_fileHandler, m_csResources, m_graphicsHandler, m_ribbonHandler, m_progressHandler,
                     m_commandsHandler, m_csTestRun, m_recentFilesHandler, m_automationHandler, this);
            }

            sessionStartHandling.NewModelSession(modelSessionSelection);
        }


        /// <summary>
        /// Opens an .mph file through the static FileHandler, flagged as loaded from the model
        /// library and not linked from an Inventor document.
        /// </summary>
        internal void OpenModelLibraryModel(string mphModelFile)
        {
            FileHandler.OpenMphFile(mphModelFile, linkedFromInventorDoc: false, loadingFromModelLibrary: true);
        }


        internal string PromptForStorage(string args)
        {
            return "";
        }

        internal void FullWindowViewIsClosedNotify()
        {
            m_automationHandler.UnregisterDialogOpenCloseEvents();
        }

        /// <summary>
        /// While ImportFinalizedGeometry is set, imports the geometry file into a temporary part,
        /// transfers its geometry into the modeling part under geomId, closes the temporary part
        /// without saving and clears the flag. In every case except a failed import, the current
        /// geometry id is updated afterwards.
        /// </summary>
        internal void TransferGeometryToCad(string geomtryFile, string geomId)
        {
            if (ImportFinalizedGeometry)
            {
                var newDocument = FileHandler.CreatePartDocument(m_inventorApplication, geomtryFile);
                var tempPartDoc = newDocument as PartDocument;
                // A null or non-part result from CreatePartDocument is logged and the method
                // returns early, leaving the flag and the geometry id unchanged.
                if (tempPartDoc == null)
                {
                    LogHandler.Log("Failed to import geometry.");
                    return;
                }

                FileHandler.TransferGeometryToPartDocument(m_inventorApplication, tempPartDoc, m_fileHandler.ModelingDocument as PartDocument, geomId, true);

                tempPartDoc.Close(true);

                ImportFinalizedGeometry = false;
                

                // In the analyze environment, the newly transferred geometry is hidden right away.
                if (m_ribbonHandler.IsAnalyzeEnvironmentActive())
                {
                    m_graphicsHandler.ChangeVisibiltyOfGeometry(false);
                }

            }

            UpdateGeomId(geomId);
        }

        private void UpdateGeomId(string geomId)
        {
            // long.Parse throws FormatException for a non-numeric id and OverflowException beyond
            // the long range; TransferGeometryToCad does not catch either.
            m_selectionHandler.CurrentGeomId = long.Parse(geomId);
        }

        /// <summary>
        /// Returns the second argument; an array with fewer than two elements throws
        /// IndexOutOfRangeException.
        /// </summary>
        private string GetExternalResourceString(string[] args)
        {
            return args[1];
        }

        /// <summary>
        /// Records the synchronization time on every call. Without a pending import it always
        /// answers true. With one, it answers true only when a modeling document and a selection
        /// handler exist and geomId matches CurrentGeomId: with the flag set and CurrentGeomId 7,
        /// "7" gives true and "8" gives false.
        /// </summary>
        internal bool IsGeomPresentInHost(string geomId)
        {
            try
            {
                SessionStartHandling.LastSynchronization = DateTime.Now;
                LogHandler.Log("SessionStartHandling.LastSynchronization updated to = " + SessionStartHandling.LastSynchronization.ToLongTimeString());

                if (ImportFinalizedGeometry)
                {
                    if (m_fileHandler.ModelingDocument != null && m_selectionHandler != null && long.Parse(geomId) == m_selectionHandler.CurrentGeomId)
                    {
                        return true;
                    }

                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as an unparsable id, is logged and reported as true.
                LogHandler.LogException(ex);
                return true;
            }
        }

        /// <summary>
        /// Parses the toolbar string into a model operation context and passes it to the ribbon;
        /// before the ribbon handler exists, the parse still runs but nothing else happens.
        /// </summary>
        internal void UpdateToolbars(string toolbar)
        {
            var modelOperationContext = Rennetor.InventorOneWindowAddIn.Common.Utils.ParseModelOperationContext(toolbar);
            if (m_ribbonHandler != null)
                m_ribbonHandler.UpdateRibbon(modelOperationContext);


        }


        /// <summary>
        /// Exceptions from the ribbon are discarded without logging, so callers never see a failed
        /// toggle.
        /// </summary>
        internal void SetToggleState(string commandButton, bool state)
        {
            try
            {
                if (m_ribbonHandler != null)
                    m_ribbonHandler.SetToggleState(commandButton, state);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// "addlistener" in any letter case attaches pick events scaled by
        /// GraphicsHandler.ScaleFactor; every other value detaches them. A null action throws
        /// inside the try and is ignored.
        /// </summary>
        internal void ChangeMouseListener(string mouseAction)
        {
            try
            {
                if (m_selectionHandler != null)
                {
                    if (mouseAction.ToLower().CompareTo("addlistener") == 0)
                    {
                        m_selectionHandler.AttachPickEvents(GraphicsHandler.ScaleFactor);
                    }
                    else
                    {
                        m_selectionHandler.DetachPickEvents();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Runs the highlight on the tab control's UI thread; when called from another thread,
        /// Invoke blocks until the highlight has finished.
        /// </summary>
        internal void HighLightSelected(int type, int[] partIds, bool flag, int changedDomain, bool clearAll)
        {
            MethodInvoker m = null;

            if (m_embeddedControlsHandler.OptionalViewsTabControl.InvokeRequired)
            {
                var tabControl = m_embeddedControlsHandler.OptionalViewsTabControl;
                tabControl.Invoke(m ?? (m = () => m_selectionHandler.HighlightSelected(type, partIds, flag, changedDomain, clearAll)));
            }
            else
            {
                m_selectionHandler.HighlightSelected(type, partIds, flag, changedDomain, clearAll);
            }
        }

        internal static void SetBlocked(bool blocked)
        {
        }

        /// <summary>
        /// Uses the same thread marshalling as HighLightSelected, here for the selection filter.
        /// </summary>
        internal void ChangeSelectionFilter(int selectionFilter)
        {
            MethodInvoker m = null;
            if (m_embeddedControlsHandler.OptionalViewsTabControl.InvokeRequired)
            {
                var tabControl = m_embeddedControlsHandler.OptionalViewsTabControl;
                tabControl.Invoke(m ?? (m = () => m_selectionHandler.ChangeSelectionFilter(selectionFilter)));
            }
            else
            {
                m_selectionHandler.ChangeSelectionFilter(selectionFilter);
            }
        }
        
        /// <summary>
        /// Redraws only while the analyze environment is active, and only once the graphics handler
        /// has been created.
        /// </summary>
        internal void RedrawActiveView()
        {
            if (!m_ribbonHandler.IsAnalyzeEnvironmentActive())
            {
                return;
            }

            if (m_graphicsHandler != null)
                m_graphicsHandler.RedrawActiveView();
        }

        internal static void SetRenderMode(int renderMode)
        {
        }



        /// <summary>
        /// Runs on the tab control's UI thread through Invoke from NewModelSession. The first call
        /// creates the graphics handler and wires to it the file handler's visibility and
        /// render-mode callbacks, the invoking control and the interaction reattach event. Every
        /// call then clears the synchronization flag and resets the handler with a new
        /// TargetModellingDocument built from the file handler.
        /// </summary>
        internal void InitGraphicsHandler()
        {
            if (m_graphicsHandler == null)
            {
                m_graphicsHandler = new GraphicsHandler(m_inventorApplication, m_clientId, m_csResources, m_selectionHandler);
                m_fileHandler.ChangeGeometryVisibilityAction = m_graphicsHandler.ChangeVisibiltyOfGeometry;
                // The lambda reads m_currentRenderMode each time it is called, so the file handler
                // sees the render mode current at that moment.
                m_fileHandler.GetCurrentRenderModeAction = () => m_graphicsHandler.m_currentRenderMode;
                m_graphicsHandler.ControlForInvoking = m_embeddedControlsHandler.OptionalViewsTabControl;
                m_graphicsHandler.ReattachPostInteraction += m_selectionHandler.ReattachInteractionEvent;
            }

            m_graphicsHandler.SynchronizationTriggeredInResultsBecauseOfGeometryChange = false;
            m_graphicsHandler.ResetGraphicsHandler(new TargetModellingDocument(m_fileHandler));

            // The selection handler is passed to the graphics handler's constructor, so the
            // reverse link is set here, after the graphics handler exists.
            if (m_selectionHandler != null)
            {
                m_selectionHandler.GraphicsHandler = m_graphicsHandler;
            }
        }

        internal InventorTestRunner InventorAddinTestRunner
        {
            get
            {
                return m_testRunner;
            }
            // Setting the runner also gives it a back-reference to this add-in; assigning null
            // throws NullReferenceException.
            set
            {
                m_testRunner = value;
                m_testRunner.ParentInvAddin = this;
            }
        }
        /// <summary>
        /// Executes a command from the Livelink for Inventor.
        /// </summary>
        /// <param name="command"></param>
        public void ExecuteCommandFromLiveLink(string command)
        {
            // Commands from LiveLink are dropped until the commands handler exists.
            if (m_commandsHandler != null)
                m_commandsHandler.ExecuteCommandAction(command);
        }

        /// <summary>
        /// Makes sure that OW is initialized properly for the
        /// part or assembly document that is active in Inventor.
        /// </summary>
        public void InitializeOneWindowEnvironmentFromLiveLink()
        {
            // Does nothing without a ribbon handler or an active document, and only acts on part
            // or assembly documents; the environment round trip runs before the ribbon is
            // initialized.
            if (m_ribbonHandler != null && m_inventorApplication.ActiveDocument != null)
            {
                var documentobject = m_inventorApplication.ActiveDocument;
                if (documentobject.DocumentType == DocumentTypeEnum.kPartDocumentObject || documentobject.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
                {
                    ActivateStartupEnvironment(documentobject);

                    m_ribbonHandler.InitializeOneWindowEnvironment(documentobject);
                }
            }
        }

        /// <summary>
        /// This method retrieves the modelling file name.
        /// </summary>
        /// <returns>The modeling document's file name</returns>
        public string GetModelingDocumentName()
        {

            // Throws NullReferenceException when no modeling document is set.
            var fullFilename = m_fileHandler.ModelingDocument.FullFileName;
            if (fullFilename == "")
            { //Edge case: Files that have not been saved have no filename
                fullFilename = m_fileHandler.ModelingDocument.DisplayName;
            }
            return fullFilename;
        }

        /// <summary>
        /// This method is used to set the state from OW in the CONNECT TO SERVER AT STARTUP
        /// button.
        /// </summary>
        /// <param name="connectToServer">represents state of the button</param>
        public void SyncConnectToServerAtStartupWithOW(bool connectToServer)
        {
            m_commandsHandler.UpdateSelectServerAtStartup(connectToServer);
        }

        /// <summary>
        /// This method opens a particular .mph file.
        /// </summary>
        /// <param name="mphFile">represents the name of the .mph file to open</param>
        public void LoadMph(string mphFile)
        {
            // Unlike OpenModelLibraryModel, the file is not flagged as loaded from the model
            // library.
            FileHandler.OpenMphFile(mphFile, linkedFromInventorDoc: false, loadingFromModelLibrary: false);
        }

        /// <summary>
        /// This method is also used to force OW to be in a desired state if
        /// Some other Inventor file is active.
        /// </summary>
        /// <param name="documentobject">Document to be activated in the Inventor.</param>
        private void ActivateStartupEnvironment(Document documentobject)
        {
            // Switches the document into a temporary parallel environment and back to its base
            // environment, bringing the main window to the foreground and letting Inventor process
            // pending events after each switch, then deletes the temporary environment. An
            // exception is logged; if it occurs before the delete, the temporary environment stays
            // in place.
            try
            {
                //send main Inventor window to the foreground.
                IntPtr handle = new IntPtr(m_inventorApplication.MainFrameHWND);
                Win32.SetForegroundWindow(handle);

                //Create a temp environment
                var tempEnvironment = m_inventorApplication.UserInterfaceManager.Environments.Add("RENNETOR Multiphysics StartupEnvironment",
                                                                                                  "RENNETOR_Multiphysics_StartupEnvironment");
                //Add then set current to temp environment
                m_inventorApplication.UserInterfaceManager.ParallelEnvironments.Add(tempEnvironment);
                // Only part and assembly documents are switched; for any other type, the temporary
                // environment is still created and deleted.
                if (documentobject.DocumentType == DocumentTypeEnum.kPartDocumentObject)
                {
                    ((PartDocument)documentobject).EnvironmentManager.SetCurrentEnvironment(tempEnvironment);
                }
                if (documentobject.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
                {
                    ((AssemblyDocument)documentobject).EnvironmentManager.SetCurrentEnvironment(tempEnvironment);
                }

                //process events
                m_inventorApplication.UserInterfaceManager.DoEvents();

                //Set the current environment back to the parts environment
                Win32.SetForegroundWindow(handle);
                if (documentobject.DocumentType == DocumentTypeEnum.kPartDocumentObject)
                {
                    ((PartDocument)documentobject).EnvironmentManager.SetCurrentEnvironment(((PartDocument)documentobject).EnvironmentManager.BaseEnvironment);
                }
                if (documentobject.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
                {
                    ((AssemblyDocument)documentobject).EnvironmentManager.SetCurrentEnvironment(((AssemblyDocument)documentobject).EnvironmentManager.BaseEnvironment);
                }

                //process events
                m_inventorApplication.UserInterfaceManager.DoEvents();
                //Get rid of the temporary environment so it does not show up in the environments list.
                tempEnvironment.Delete();
            }
            catch (Exception e)
            {
                LogHandler.LogException(e);
            }
        }

        public void ModelIsBeingExportedByLiveLink(bool preExport)
        {
            // preExport is passed straight through as the visibility value, the same call that
            // TransferGeometryToCad makes with false.
            m_graphicsHandler.ChangeVisibiltyOfGeometry(preExport);
        }

        [Obsolete]
        private void ReadTextParasolid(string fullFileName)
        {
            var text = File.ReadAllText(fullFileName);

            var coedges = new Regex(@"RENNETOR[ \t\r\n\v\f](\d+)[ \t\r\n\v\f]([-]1|\d+)");

            var matches = coedges.Matches(text);

            var results = new List<string>();

            foreach (Match match in matches)
            {
                results.Add(match.Groups[1].Value);
            }
        }
    }

    /// <summary>
    /// Maps four save-related settings between the session's preference keys and the add-in's user
    /// settings. PreferenceChanged writes incoming changes into Settings, while UpdateSettings and
    /// SyncSettingsToPreferences push Settings out through SetPreference.
    /// </summary>
    internal class PreferenceHandler : PreferenceHandlerBase
    {
        /// <summary>
        /// Set while SyncSettingsToPreferences is pushing values; any PreferenceChanged call made
        /// meanwhile returns at once, so the add-in's own writes are not applied back to Settings.
        /// </summary>
        public bool m_isSyncingToPreferences = false;

        private ILogHandler LogHandler { get; set; }
        public PreferenceHandler(ILogHandler logHandler)
        {
            LogHandler = logHandler;
        }

        /// <summary>
        /// Expects the key in args[0] and the value in args[1]; fewer than two elements, or a key
        /// not starting with "save", changes nothing. Any "save" key triggers Settings.Save, even
        /// one that no case matches. Always returns an empty string, also after a logged exception.
        /// Example: {"save.invfile.saveinvfile", " OFF "} lowers and trims to "off" and sets
        /// SaveInvFile to false.
        /// </summary>
        public string PreferenceChanged(string[] args)
        {
            try
            {
                if (m_isSyncingToPreferences)
                {
                    return "";
                }

                if (args.Length >= 2)
                {
                    if (args[0].StartsWith("save"))
                    {
                        var key = args[0];
                        // After lowercasing and trimming, "off" and "false" map to false. Any
                        // other value, including an empty one, maps to true.
                        var value = args[1].ToLower().Trim();
                        switch (key)
                        {
                            case "save.invfile.saveinvfile":
                                {
                                    if (value.Equals("off") || value.Equals("false"))
                                    {
                                        Settings.Default.SaveInvFile = false;
                                    }
                                    else
                                    {
                                        Settings.Default.SaveInvFile = true;
                                    }
                                }
                                break;
                            case "save.invfile.savemphpath":
                                {
                                    if (value.Equals("off") || value.Equals("false"))
                                    {
                                        Settings.Default.EmbedPathInInvFile = false;
                                    }
                                    else
                                    {
                                        Settings.Default.EmbedPathInInvFile = true;
                                    }
                                }
                                break;
                            case "save.mphfile.embedinvfile":
                                {
                                    if (value.Equals("off") || value.Equals("false"))
                                    {
                                        Settings.Default.EmbedInvFileInMph = false;
                                    }
                                    else
                                    {
                                        Settings.Default.EmbedInvFileInMph = true;
                                    }
                                }
                                break;
                            case "save.optionsdialog.showwhensave":
                                {
                                    if (value.Equals("off") || value.Equals("false"))
                                    {
                                        Settings.Default.ShowSaveOptionsDialog = false;
                                    }
                                    else
                                    {
                                        Settings.Default.ShowSaveOptionsDialog = true;
                                    }
                                }
                                break;
                            default:
                                break;
                        }

                        Settings.Default.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
            return "";
        }

        /// <summary>
        /// Stores the four flags and saves them, then pushes all of them to the preferences, so
        /// Settings is persisted before the preference update starts.
        /// </summary>
        public void UpdateSettings(bool saveInvFile, bool embedPathInInvFile, bool embedInvFileInMph, bool showSaveOptionsDialog)
        {
            if (saveInvFile)
            {
                Settings.Default.SaveInvFile = true;
            }
            else
            {
                Settings.Default.SaveInvFile = false;
            }

            if (embedPathInInvFile)
            {
                Settings.Default.EmbedPathInInvFile = true;
            }
            else
            {
                Settings.Default.EmbedPathInInvFile = false;
            }

            if (embedInvFileInMph)
            {
                Settings.Default.EmbedInvFileInMph = true;
            }
            else
            {
                Settings.Default.EmbedInvFileInMph = false;
            }

            if (showSaveOptionsDialog)
            {
                Settings.Default.ShowSaveOptionsDialog = true;
            }
            else
            {
                Settings.Default.ShowSaveOptionsDialog = false;
            }

            Settings.Default.Save();

            SyncSettingsToPreferences();
        }

        /// <summary>
        /// Writes each of the four settings as a "BooleanProp" preference with "True" or "False",
        /// then asks the session to save its preferences. The guard flag is cleared in finally, so
        /// a failed push does not leave PreferenceChanged ignoring later changes.
        /// </summary>
        public void SyncSettingsToPreferences()
        {
            m_isSyncingToPreferences = true;

            try
            {
                if (Settings.Default.SaveInvFile)
                {
                    SetPreference("save.invfile.saveinvfile", "BooleanProp", "True");
                }
                else
                {
                    SetPreference("save.invfile.savemphpath", "BooleanProp", "False");
                    SetPreference("save.invfile.saveinvfile", "BooleanProp", "False");
                }

                if (Settings.Default.EmbedPathInInvFile)
                {
                    SetPreference("save.invfile.savemphpath", "BooleanProp", "True");
                }
                else
                {
                    SetPreference("save.invfile.savemphpath", "BooleanProp", "False");
                }


                if (Settings.Default.EmbedInvFileInMph)
                {
                    SetPreference("save.mphfile.embedinvfile", "BooleanProp", "True");
                }
                else
                {
                    SetPreference("save.mphfile.embedinvfile", "BooleanProp", "False");
                }

                if (Settings.Default.ShowSaveOptionsDialog)
                {
                    SetPreference("save.optionsdialog.showwhensave", "BooleanProp", "True");
                }
                else
                {
                    SetPreference("save.optionsdialog.showwhensave", "BooleanProp", "False");
                }

                // Preferences are saved once, after all four values have been set.
                CsCommands.SavePreferences.Invoke();
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
            finally
            {
                m_isSyncingToPreferences = false;
            }
        }
    }
}
