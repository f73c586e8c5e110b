namespace Rennetor.InventorOneWindowAddIn
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Rennetor.ComAddIn.AddIn;
    using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
    using Rennetor.ComAddIn.AddIn.Test;
    using Rennetor.InventorOneWindowAddIn.Common;
    using Rennetor.InventorOneWindowAddIn.FileHandling;
    using Rennetor.InventorOneWindowAddIn.Graphics;

    /// <summary>
    /// This class contains the core of the RENNETOR Multiphysics one-window environment functionality that get executed when the Add-In is loaded.
    /// </summary>
    internal class OneWindowAddin : AutomationInterface
    {
        #region local variables
        private const string m_clientId = "9d2689b8-6b41-4dca-8acb-cda3c83275b9";
        private Inventor.Application m_inventorApplication;
        internal Inventor.FileUIEvents m_FileUIEvents;
        public Inventor.ApplicationEvents m_ApplicationEvents;
        private Inventor.UserInterfaceEvents m_userInterfaceEvents;
        private CsResources m_csResources;
        internal RibbonHandler m_ribbonHandler = null;
        private EmbeddedControlsHandler m_embeddedControlsHandler;
        private CommandsHandler m_commandsHandler;
        private SelectionHandler m_selectionHandler;
        private GraphicsHandler m_graphicsHandler;
        private InventorProgressHandler m_progressHandler;
        internal FileHandler m_fileHandler;
        private IxteTiaHandler m_ixteTiaHandler = null;
        private RecentFilesHandler m_recentFilesHandler;
        private Rennetor.ComAddIn.AddIn.UserControls.LogControl m_logControl;
        private Addin m_addin = new Addin(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        private ResourceUnpacker resourceUnpacker = new ResourceUnpacker(Addin.ProductName, CsPaths.CsSettingsFolder, false, false, string.Empty);
        private bool m_csTestRun = false;
        private InventorTestRunner m_testRunner;
        private SessionStartHandling sessionStartHandling;
        private readonly string m_serverId;
        /// <summary>
        /// This is static, so it is shared across instances. TransferGeometryToCad clears it after
        /// a single import.
        /// </summary>
        internal static bool ImportFinalizedGeometry = false;
        private LiveLinkAutomationHandler liveLinkAutomationHandler;
        #endregion

        public OneWindowAddin(string serverId)
        {
            m_serverId = serverId;
            SetupLogHandler();
        }

        /// <summary>
        /// LogHandler is a singleton class, which is being reinstantiated when creating a new OneWindowAddIn.
        /// Take this opportunity here to set up the instance the way we want to.
        /// </summary>
        private static void SetupLogHandler()
        {
            // A failure while reading the ini only goes to Trace. The finally block still adds the
            // fixed log folder, if present, and writes the setup line.
            try
            {
                LogHandler.LogToDebug = true;
                string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                if (filePath != null)
                {
                    DirectoryInfo dir = new DirectoryInfo(filePath);
                    FileInfo[] inis = null;
                    // The debug registry setting selects which ini file is read.
                    inis = dir.GetFiles(Addin.GetDebugRegistrySetting() ? "comsoladdindebug.ini" : "comsoladdin.ini");
                    if (inis.Length > 0)
                    {
                        string[] iniContent = File.ReadAllLines(inis[0].FullName);
                        if (iniContent.Any(l => l.StartsWith("-Dcs.owlogfile")))
                        {
                            // This takes the first line that starts with the key, and only the
                            // text between its first and second '='. A path containing another '='
                            // is cut at that point.
                            string logfile = iniContent.Where(l => l.StartsWith("-Dcs.owlogfile")).FirstOrDefault().Split('=')[1];
                            // A log file is added only when its folder already exists.
                            if (logfile != null && Directory.Exists(Path.GetDirectoryName(logfile)))
                            {
                                LogHandler.AddLogOutputFiles(new FileInfo(logfile));
                                LogHandler.LogToFiles = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
            finally
            {
                // This is checked regardless of the ini, so both log files can be active at once.
                if (Directory.Exists("C:\\RennetorTemp"))
                {
                    LogHandler.AddLogOutputFiles(new FileInfo("C:\\RennetorTemp\\InventorOneWindow.log"));
                    LogHandler.LogToFiles = true;
                }
                LogHandler.Log("LogHandler is setup (" + DateTime.Now.ToLocalTime() + "):");
            }
        }

        /// <summary>
        /// Event handler called when closing documents. We can cancel the closing of the document via the HandlingCode object in this function.
        /// This is needed because of the special save-on-mph-exporting-Machinery in the OneWindow.
        /// </summary>
        private void ApplicationEvents_OnCloseDocument(Inventor._Document DocumentObject, string FullDocumentName, Inventor.EventTimingEnum BeforeOrAfter, Inventor.NameValueMap Context, out Inventor.HandlingCodeEnum HandlingCode)
        {
            // The default is unhandled, so Inventor closes the document unless a branch below
            // cancels it.
            HandlingCode = Inventor.HandlingCodeEnum.kEventNotHandled;

            // Catch the event if we're closing Inventor (in which case it's already too closed) 
            if (m_commandsHandler.IsRennetorStarted && m_fileHandler != null && m_commandsHandler != null && m_fileHandler.ModelingDocument != null &&
                BeforeOrAfter == Inventor.EventTimingEnum.kBefore && m_fileHandler.ModelingDocument.Equals(DocumentObject) && CsCommands.GetDirty() &&
                m_fileHandler.ModelingDocument.Dirty)
            {
                // A false answer cancels the close. A true answer lets the document close as
                // normal.
                bool res = m_fileHandler.AskIfSaveMphWhenClosingModelingDocumentWithoutSaving();
                if (!res)
                {
                    // Cancel the closing
                    HandlingCode = Inventor.HandlingCodeEnum.kEventCanceled;
                }
            }
        }

        /// <summary>
        /// Event handler listening for the client application setting itself ready.
        /// Used to start the test run once the client application is ready.
        /// </summary>
        private void ApplicationEvents_OnReady(Inventor.EventTimingEnum BeforeOrAfter, Inventor.NameValueMap Context, out Inventor.HandlingCodeEnum HandlingCode)
        {
            // Catch the event if we're after startup
            if (BeforeOrAfter == Inventor.EventTimingEnum.kAfter)
            {
                // Only the after-timing event starts a test run. The before-timing event is left
                // unhandled.
                StartTest();
                HandlingCode = Inventor.HandlingCodeEnum.kEventHandled;
                return;
            }
            HandlingCode = Inventor.HandlingCodeEnum.kEventNotHandled;
        }

        /// <summary>
        /// This starts a test session against a scratch part holding a solid sphere of radius 10 at
        /// the origin. The part is closed afterwards without saving.
        /// </summary>
        private void StartTest()
        {
            CreateInventorTestRunner();
            NewModelSessionSelection sessionselect = new NewModelSessionSelection(Rennetor.ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling.ModelLoadOption.Empty, string.Empty, string.Empty, string.Empty);
            Inventor.Document doc = m_inventorApplication.Documents.Add(Inventor.DocumentTypeEnum.kPartDocumentObject, "");
            Inventor.SurfaceBody bd = m_inventorApplication.TransientBRep.CreateSolidSphere(m_inventorApplication.TransientGeometry.CreatePoint(0, 0, 0), 10);
            ((Inventor.PartDocument)doc).ComponentDefinition.Features.NonParametricBaseFeatures.Add(bd);
            // The session starts while the scratch part is the active document.
            NewModelSession(sessionselect);
            doc.Close(true);
        }

        internal void CreateInventorTestRunner()
        {
            m_csTestRun = true;
            // SessionStartHandling received the test flag by value when it was constructed, so
            // later changes have to be pushed to it here.
            if (sessionStartHandling != null)
            {
                sessionStartHandling.m_csTestRun = true;
            }

            if(m_testRunner == null)
            {
                m_testRunner = new InventorTestRunner(m_inventorApplication, m_commandsHandler, m_embeddedControlsHandler);
            }

            // The setter also links the runner back to this add-in.
            InventorAddinTestRunner = m_testRunner;
            // Register test runner with test command handler so that we can run 
            // tests from the model builder
            TestCommandHandler.CADTestRunner = m_testRunner;
        }

        private void NewModelSession(ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling.INewModelSessionSelection modelSessionSelection)
        {
            // The desktop, graphics, LiveLink automation, dockable windows and session handling
            // are built only on the first call. Later calls reuse them.
            if (sessionStartHandling == null)
            {
                m_ixteTiaHandler = new IxteTiaHandler(m_inventorApplication, m_fileHandler, m_ribbonHandler)
                {
                    EmbeddedControlsHandler = m_embeddedControlsHandler,
                    SynchronizationControl = m_embeddedControlsHandler.OptionalViewsTabControl
                };

                // Invoke needs a window handle. Creating it here ties the control to the current
                // thread, which must be the UI thread.
                if (!m_embeddedControlsHandler.OptionalViewsTabControl.IsHandleCreated)
                {
                    m_embeddedControlsHandler.OptionalViewsTabControl.CreateControl();              // Explicitly create the handle on the UI thread.
                }
                // This must run before m_graphicsHandler is used on the next lines, because
                // InitGraphicsHandler creates it.
                m_embeddedControlsHandler.OptionalViewsTabControl.Invoke(new MethodInvoker(InitGraphicsHandler));   //  Initialize in UI thread
                // The version string has its leading 'v' removed and a dot inserted after the
                // first remaining character, so a VersionName of "vXY" becomes "X.Y".
                liveLinkAutomationHandler = new LiveLinkAutomationHandler(m_inventorApplication, Addin.VersionName.TrimStart('v').Insert(1, "."), m_serverId);
                m_graphicsHandler.LiveLinkAutomationHandler = liveLinkAutomationHandler;
                m_embeddedControlsHandler.CreateDockableWindows();
                // m_csTestRun is passed as it is at this moment. CreateInventorTestRunner updates
                // the stored copy if it changes later.
                sessionStartHandling = new SessionStartHandling(
                    m_inventorApplication,
                    m_ixteTiaHandler,
                    m_fileHandler,
                    m_csResources,
                    m_graphicsHandler,
                    m_ribbonHandler,
                    m_progressHandler,
                    m_commandsHandler,
                    m_csTestRun,
                    m_recentFilesHandler,
                    this);
            }

            sessionStartHandling.NewModelSession(modelSessionSelection);
        }

        internal void OpenModelLibraryModel(string mphModelFile)
        {
            FileHandler.OpenMphFile(mphModelFile, false, true);
        }

        /// <summary>
        /// This delegate prompts the user if they would rather store the model to CAD.
        /// This is called from inside LiveLink so it has to be a string -> string method.
        /// By convention, if the filename is returned as an empty string, the export will go ahead and use the default file name.
        /// If the filename returned is not null, it may be used directory as the new filename to export to.
        /// </summary>
        internal string PromptForStorage(string args)
        {
            // No need on Inventor.
            return "";
        }

        /// <summary>
        /// Callback function for LiveLink<sup>&reg;</sup> for Inventor<sup>&reg;</sup>.
        /// It launches the export to CAD based on the selected settings.
        /// </summary>
        internal void TransferGeometryToCad(string geomtryFile, string geomId)
        {
            // Geometry is imported only while the flag is set. Otherwise, only the geometry id is
            // recorded.
            if (ImportFinalizedGeometry)
            {
                object tempPartDoc = FileHandler.CreatePartDocument(m_inventorApplication, geomtryFile);
                Inventor.PartDocument localPartDoc = tempPartDoc as Inventor.PartDocument;
                if (localPartDoc == null)
                {
                    LogHandler.Log("Failed to import geometry.");
                    return;
                }

                // The geometry is copied from the temporary part into the modeling document. The
                // temporary part is then closed without saving.
                FileHandler.TransferGeometryToPartDocument(m_inventorApplication, localPartDoc, m_fileHandler.ModelingDocument as Inventor.PartDocument, geomId, true);
                localPartDoc.Close(true);

                // The flag is cleared so each request imports only once, until it is set again.
                ImportFinalizedGeometry = false;
                
                // Inside the analyze environment, the CAD geometry is hidden again after the
                // import.
                if (m_ribbonHandler.IsAnalyzeEnvironmentActive())
                {
                    m_graphicsHandler.ChangeVisibiltyOfGeometry(false);
                }
            }

            UpdateGeomId(geomId);
        }

        /// <summary>
        /// long.Parse throws on a null or non-numeric id. The id stored here is the one
        /// IsGeomPresentInHost later compares against.
        /// </summary>
        private void UpdateGeomId(string geomId)
        {
            // Remember the current geom id in case the user chooses to transfer the geometry back also. This way, we can check that the paste is "safe".
            m_selectionHandler.CurrentGeomId = long.Parse(geomId);
        }

        private string GetExternalResourceString(string[] args)
        {
            // The second element is returned. Fewer than two elements throws
            // IndexOutOfRangeException.
            return args[1];
        }

        /// <summary>
        /// This function checks before the exporting of the meshed model to CAD is initiated whether that is actually wanted in 
        /// the current situation (for example, that the sync target geometry still is in the CAD model and hasn't been deleted by the user).
        /// </summary>
        internal bool IsGeomPresentInHost(string geomId)
        {
            try
            {
                // The timestamp is updated on every call, including the early return and the
                // exception path.
                SessionStartHandling.LastSynchronization = DateTime.Now;
                LogHandler.Log("SessionStartHandling.LastSynchronization updated to = " + SessionStartHandling.LastSynchronization.ToLongTimeString());

                // When no finalized import is pending, the target is always reported present.
                if (!ImportFinalizedGeometry)
                {
                    return true;
                }
                if (m_fileHandler.ModelingDocument != null && m_selectionHandler != null)
                {
                    return (long.Parse(geomId) == m_selectionHandler.CurrentGeomId);
                }
                // This returns false when there is no modeling document or no selection handler,
                // which blocks the export.
                return false;
            }
            catch (Exception e)
            {
                LogHandler.LogException(e);
                // When the check throws, the export is allowed to proceed rather than being
                // blocked.
                return true;
            }
        }

        #region command call-backs
        /// <summary>
        /// Updates the ribbon with new commands buttons
        /// </summary>
        internal void UpdateToolbars(string toolbar)
        {
            ModelOperationContext mctx = Utils.ParseModelOperationContext(toolbar);

            if (m_ribbonHandler != null)
                m_ribbonHandler.UpdateRibbon(mctx);
        }

        /// <summary>
        /// Update command buttons that are toggle buttons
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
                // eat all exceptions here since the added ribbon buttons may not be context aware
                // not all toggle buttons are in the ribbon
                // command buttons are attached and detached so not all exists if this callback is called when the hide/show image is selected
            }
        }

        /// <summary>
        /// Switch selection dialog on/off for pick mode
        /// </summary>
        internal void ChangeMouseListener(string mouseAction)
        {
            // Any failure while attaching or detaching pick events is swallowed.
            try
            {
                // "addlistener" is matched case-insensitively. Any other text detaches the pick
                // events.
                if (m_selectionHandler != null)
                {
                    // add listener first
                    if (mouseAction.ToLower().CompareTo("addlistener") == 0)
                        m_selectionHandler.AttachPickEvents(GraphicsHandler.ScaleFactor);
                    else
                        m_selectionHandler.DetachPickEvents();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// highlight selections on live link
        /// </summary>
        internal void HighLightSelected(int type, int[] partIds, bool flag, int changedDomain, bool clearAll)
        {
            // Calls from other threads are marshalled to the UI thread, and the caller blocks
            // until the highlight finishes.
            if (m_embeddedControlsHandler.OptionalViewsTabControl.InvokeRequired)
            {
                m_embeddedControlsHandler.OptionalViewsTabControl.Invoke((MethodInvoker)delegate()
                      {
                          m_selectionHandler.HighlightSelected(type, partIds, flag, changedDomain, clearAll);
                      });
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
        /// Change selection filter for selecting geometries/non-geometries in graphics
        /// </summary>
        internal void ChangeSelectionFilter(int selectionFilter)
        {
            // Calls from other threads run on the UI thread and block the caller until done.
            if (m_embeddedControlsHandler.OptionalViewsTabControl.InvokeRequired)
            {
                m_embeddedControlsHandler.OptionalViewsTabControl.Invoke((MethodInvoker)delegate()
                      {
                          m_selectionHandler.ChangeSelectionFilter(selectionFilter);
                      });
            }
            else
            {
                m_selectionHandler.ChangeSelectionFilter(selectionFilter);
            }
        }

        /// <summary>
        /// Redraw 3D graphics window so the graphics shows the current Desktop model.
        /// </summary>
        internal void RedrawActiveView()
        {
            // No need until we're actually doing the one-window thing 
            if (!m_ribbonHandler.IsAnalyzeEnvironmentActive())
                return;

            if (m_graphicsHandler != null)
                m_graphicsHandler.RedrawActiveView();
        }

        internal static void SetRenderMode(int renderMode)
        {
        }
        #endregion



        /// <summary>
        /// Initializes graphics handler
        /// </summary>
        internal void InitGraphicsHandler()
        {
            // The handler and its event wiring are created once, so ReattachPostInteraction is
            // never subscribed twice. Every call still resets the graphics state against the
            // current modeling document.
            if (m_graphicsHandler == null)
            {
                m_graphicsHandler = new GraphicsHandler(m_inventorApplication, m_clientId, m_csResources, m_selectionHandler);
                m_fileHandler.ChangeGeometryVisibilityAction = m_graphicsHandler.ChangeVisibiltyOfGeometry;
                m_fileHandler.GetCurrentRenderModeAction = () => { return m_graphicsHandler.m_currentRenderMode; };
                m_graphicsHandler.ControlForInvoking = m_embeddedControlsHandler.OptionalViewsTabControl;
                m_graphicsHandler.ReattachPostInteraction += m_selectionHandler.ReattachInteractionEvent;
            }
            m_graphicsHandler.SynchronizationTriggeredInResultsBecauseOfGeometryChange = false;
            m_graphicsHandler.ResetGraphicsHandler(new TargetModellingDocument(m_fileHandler));

            // If the selection handler does not exist yet, it is not given the graphics handler
            // here.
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
            set
            {
                m_testRunner = value;
                m_testRunner.ParentInvAddin = this;
            }
        }

        public void ExecuteCommandFromLiveLink(string command)
        {
            if (m_commandsHandler != null)
            {
                m_commandsHandler.ExecuteCommandAction(command);
            }
        }

        public void InitializeOneWindowEnvironmentFromLiveLink()
        {
            // This needs a ribbon handler and an active document, and acts only on part and
            // assembly documents.
            if(m_ribbonHandler != null && m_inventorApplication.ActiveDocument != null)
            {
                Inventor.Document document = (Inventor.Document)m_inventorApplication.ActiveDocument;
                if (document.DocumentType == Inventor.DocumentTypeEnum.kPartDocumentObject ||
                    document.DocumentType == Inventor.DocumentTypeEnum.kAssemblyDocumentObject)
                {
                    ActivateStartupEnvironment(document);
                    m_ribbonHandler.InitializeOneWindowEnvironment(document);
                }
            }
        }

        /// <summary>
        /// This briefly switches the document into a temporary parallel environment, pumps UI
        /// events, then returns it to its base environment. The main window is brought to the front
        /// before each switch. Exceptions are only logged.
        /// </summary>
        private void ActivateStartupEnvironment(Inventor.Document documentobject)
        {
            try
            {
                IntPtr mainHWND = new IntPtr(m_inventorApplication.MainFrameHWND);

                Win32.SetForegroundWindow(mainHWND);

                Inventor.Environment d = m_inventorApplication.UserInterfaceManager.Environments.Add("RENNETOR Multiphysics StartupEnvironment", "RENNETOR_Multiphysics_StartupEnvironment");
                m_inventorApplication.UserInterfaceManager.ParallelEnvironments.Add(d);

                if (documentobject.DocumentType == Inventor.DocumentTypeEnum.kPartDocumentObject)
                {
                    ((Inventor.PartDocument)documentobject).EnvironmentManager.SetCurrentEnvironment(d);
                }

                if (documentobject.DocumentType == Inventor.DocumentTypeEnum.kAssemblyDocumentObject)
                {
                    ((Inventor.AssemblyDocument)documentobject).EnvironmentManager.SetCurrentEnvironment(d);
                }

                m_inventorApplication.UserInterfaceManager.DoEvents();

                Win32.SetForegroundWindow(mainHWND);

                if (documentobject.DocumentType == Inventor.DocumentTypeEnum.kPartDocumentObject)
                {
                    ((Inventor.PartDocument)documentobject).EnvironmentManager.SetCurrentEnvironment(((Inventor.PartDocument)documentobject).EnvironmentManager.BaseEnvironment);
                }

                if (documentobject.DocumentType == Inventor.DocumentTypeEnum.kAssemblyDocumentObject)
                {
                    ((Inventor.AssemblyDocument)documentobject).EnvironmentManager.SetCurrentEnvironment(((Inventor.AssemblyDocument)documentobject).EnvironmentManager.BaseEnvironment);
                }

                m_inventorApplication.UserInterfaceManager.DoEvents();
                // The temporary environment is deleted only after the document has been switched
                // back to its base environment.
                d.Delete();
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
        }

        public void ModelIsBeingExportedByLiveLink(bool preExport)
        {
            // preExport is passed straight through as the visibility flag.
            m_graphicsHandler.ChangeVisibiltyOfGeometry(preExport);
        }

        #region obsolete 

        /// <summary>
        /// Read Rennetor's special version of a parasolid text file.
        /// </summary>
        /// <param name="fullFileName">Full parasolid file name.</param>
        [Obsolete]
        private void ReadTextParasolid(string fullFileName)
        {
            string textData = File.ReadAllText(fullFileName);

            // This matches "RENNETOR", one whitespace character, digits, one whitespace character,
            // then -1 or digits. Only the first number is kept, so "RENNETOR 17 -1" adds "17".
            Regex re = new Regex(@"RENNETOR[ \t\r\n\v\f](\d+)[ \t\r\n\v\f]([-]1|\d+)");
            MatchCollection matches = re.Matches(textData);

            List<string> pskEntities = new List<string>();
            foreach (Match m in matches)
            {
                pskEntities.Add(m.Groups[1].Value);
            }
        }
        #endregion
    }
}
