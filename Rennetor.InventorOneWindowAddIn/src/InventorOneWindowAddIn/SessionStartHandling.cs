using System;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling;
using Rennetor.InventorOneWindowAddIn.FileHandling;
using Rennetor.InventorOneWindowAddIn.Graphics;
using Rennetor.InventorOneWindowAddIn.Properties;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
using RENNETOR.External.DesktopLauncher;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// A model session's choice in Inventor: how it starts, the model file and its password, and
    /// the Inventor file to open it with.
    /// </summary>
    internal class NewModelSessionSelection : INewModelSessionSelection
    {
        public NewModelSessionSelection(ModelLoadOption loadOption, string mphFilePath = "", string mphPassword = "", string inventorFilePath = "")
        {
            LoadOption = loadOption;
            OptionalMphFilePath = mphFilePath;
            OptionalMphPassword = mphPassword;
            OptionalInventorFilePath = inventorFilePath;
        }

        public ModelLoadOption LoadOption { get; private set; }
        public string OptionalMphFilePath { get; private set; }
        public string OptionalMphPassword { get; private set; }
        public string OptionalInventorFilePath { get; private set; }
        public bool? DirtyValueToSetBeforeStarting { get { return null; } }
        public bool SkipStartNewAnalysis { get { return false; } }
        public Action RunAfterFinish { get { return null; } }
    }

    /// <summary>
    /// Inventor's model sessions: ModelSessionStarter starts the embedded desktop through the
    /// launcher (002) and runs Inventor's steps around a new analysis or a model file's load: the
    /// modelling document, the model file it is saved to, the graphics and the analyze environment.
    /// </summary>
    internal class SessionStartHandling : IModelSessionStarterConfiguration, ICadSessionStartHandling
    {
        internal static ILogHandler LogHandler { get; set; }

        /// <summary>When the desktop last asked whether its geometry is in Inventor.</summary>
        internal static DateTime LastSynchronization { get; set; }

        internal bool m_csTestRun;
        private readonly Inventor.Application m_inventorApplication;
        private readonly IxteTiaHandler m_ixteTiaHandler;
        private readonly FileHandler m_fileHandler;
        private readonly GraphicsHandler m_graphicsHandler;
        private readonly RibbonHandler m_ribbonHandler;
        private readonly CommandsHandler m_commandsHandler;
        private readonly RecentFilesHandler m_recentFilesHandler;
        private readonly ILauncher m_launcher = new Launcher();
        private readonly ModelSessionStarter m_modelSessionStarter;

        public SessionStartHandling(Inventor.Application inventorApplication, IxteTiaHandler ixteTiaHandler, FileHandler fileHandler,
            CsResources csResources, GraphicsHandler graphicsHandler, RibbonHandler ribbonHandler, InventorProgressHandler progressHandler,
            CommandsHandler commandsHandler, bool csTestRun, RecentFilesHandler recentFilesHandler, AutomationHandler automationHandler,
            OneWindowAddin oneWindowAddin)
        {
            m_inventorApplication = inventorApplication;
            m_ixteTiaHandler = ixteTiaHandler;
            m_fileHandler = fileHandler;
            m_graphicsHandler = graphicsHandler;
            m_ribbonHandler = ribbonHandler;
            m_commandsHandler = commandsHandler;
            m_csTestRun = csTestRun;
            m_recentFilesHandler = recentFilesHandler;
            ixteTiaHandler.ManagedCommandsHandler = new RenderCommandsHandler(graphicsHandler);
            StartRennetorConfiguration = new StartRennetorConfiguration { EmbeddeDesktop = ixteTiaHandler };
            m_launcher.SetCadEmbeddedDesktop(ixteTiaHandler);
            m_modelSessionStarter = new ModelSessionStarter(this);
        }

        public StartRennetorConfiguration StartRennetorConfiguration { get; private set; }

        public ICadSessionStartHandling CadSessionStartHandling { get { return this; } }

        internal void NewModelSession(INewModelSessionSelection modelSessionSelection)
        {
            LogHandler.Log("New model session: " + modelSessionSelection.LoadOption + " " + modelSessionSelection.OptionalMphFilePath);
            StartRennetorConfiguration.ModelSessionSelection = modelSessionSelection;
            m_modelSessionStarter.Start(modelSessionSelection);
        }

        /// <summary>
        /// The desktop's domain and its server (as a client of it), then the desktop itself; a
        /// desktop that does not start is logged.
        /// </summary>
        public void StartIxteTia()
        {
            try
            {
                m_launcher.SelectServerAtStartup = Settings.Default.SelectServerAtStartup;
                m_launcher.IntitializeMainWindow(new[] { "client" });
                m_launcher.StartIxteTia(new string[0]);
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex, "The desktop did not start.");
            }
        }

        public void PreStartRennetor(INewModelSessionSelection modelSessionSelection)
        {
            LogHandler.Log("Starting the desktop.");
        }

        /// <summary>
        /// The desktop runs: the commands go to it and the save options become its preferences. A
        /// model file chosen is loaded now (ModelSessionStarter loads none on the desktop's start).
        /// </summary>
        public void PostStartRennetor(INewModelSessionSelection modelSessionSelection)
        {
            IxteTiaHandler.IsRennetorStarted = true;
            EmbeddedControlsHandler.IsRennetorStarted = true;
            m_commandsHandler.IsRennetorStarted = true;
            new PreferenceHandler(LogHandler).SyncSettingsToPreferences();
            if (IxteTiaHandler.RennetorIsStartedAction != null)
                IxteTiaHandler.RennetorIsStartedAction();
            if (modelSessionSelection.LoadOption != ModelLoadOption.NewModelFromCadDoc)
            {
                m_ixteTiaHandler.ModelInitialized = () => PostModelLoaded(modelSessionSelection);
                PreLoadModel(modelSessionSelection);
                CsCommands.LoadModel(modelSessionSelection.OptionalMphFilePath, modelSessionSelection.OptionalMphPassword);
            }
        }

        /// <summary>The active document is the one the new analysis models.</summary>
        public void PreStartNewAnalysis()
        {
            m_fileHandler.ModelingDocument = m_inventorApplication.ActiveDocument;
        }

        /// <summary>A new model has no model file yet.</summary>
        public void PostStartNewAnalysis()
        {
            m_fileHandler.SetNewModel("");
        }

        /// <summary>
        /// The document the model goes with: the active one for a model linked to it, else the
        /// Inventor file chosen, or a new part saved for the model's geometry.
        /// </summary>
        public void PreLoadModel(INewModelSessionSelection modelSessionSelection)
        {
            if (modelSessionSelection.LoadOption == ModelLoadOption.MphFromCadDoc)
                m_fileHandler.ModelingDocument = m_inventorApplication.ActiveDocument;
            else
                m_fileHandler.ModelingDocument = m_fileHandler.GetInventorDocForMphLoad((NewModelSessionSelection)modelSessionSelection);
        }

        /// <summary>
        /// Saves go to the model file loaded. A model opened without an Inventor file waits for the
        /// desktop's geometry, which the desktop then transfers into the new part.
        /// </summary>
        public void PostModelLoaded(INewModelSessionSelection modelSessionSelection)
        {
            m_fileHandler.SetNewModel(modelSessionSelection.OptionalMphFilePath);
            if (modelSessionSelection.LoadOption == ModelLoadOption.Mph && ((NewModelSessionSelection)modelSessionSelection).OptionalInventorFilePath.Length == 0)
                OneWindowAddin.ImportFinalizedGeometry = true;
        }

        public void OnCancelLoadModel()
        {
            LogHandler.Log("Loading the model was cancelled.");
        }

        /// <summary>
        /// The graphics are drawn in the modelling document, at the scale of the desktop's length
        /// unit, in the analyze environment.
        /// </summary>
        public void SetupCadDocument(INewModelSessionSelection modelSessionSelection)
        {
            if (m_fileHandler.ModelingDocument == null)
                return;
            m_fileHandler.ModelingDocument.Activate();
            m_graphicsHandler.ResetGraphicsHandler(new TargetModellingDocument(m_fileHandler));
            GraphicsHandler.UpdateScaleFactor();
            m_ribbonHandler.ActivateAnalyzeEnvironment();
        }

        public void PostNewModelSession(INewModelSessionSelection modelSessionSelection)
        {
            if (modelSessionSelection.OptionalMphFilePath.Length != 0)
                m_recentFilesHandler.AddToRecentFiles(modelSessionSelection.OptionalMphFilePath);
            LogHandler.Log("The model session runs for " + (m_fileHandler.ModelingDocument == null ? "no document" : m_fileHandler.ModelingDocument.DisplayName) + ".");
        }
    }
}
