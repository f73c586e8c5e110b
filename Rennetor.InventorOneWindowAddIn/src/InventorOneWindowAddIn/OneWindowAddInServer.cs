/*
 * Inventor drives OneWindowAddInServer. When VersionHandler declines this assembly, Activate stops
 * before anything is built. Otherwise it builds OneWindowAddin, activates it, and wraps it in the
 * automation object that Automation returns. OneWindowAddin.Activate builds its handlers in
 * dependency order and attaches Inventor's application, file-UI and user-interface events. It also
 * fills CsCallbackCommands' static delegates, so the desktop's calls land in this add-in.
 * Deactivate detaches the events and releases the graphics and the desktop.
 */
using System;
using System.Runtime.InteropServices;
using Rennetor.ComAddIn.AddIn;
using Rennetor.InventorOneWindowAddIn.FileHandling;
using Inventor;
using Environment = Inventor.Environment;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// Inventor's entry to the One Window add-in (its .addin manifest names this class): the
    /// version gate, then the add-in and its automation for other add-ins.
    /// </summary>
    [Guid("9D2689B8-6B41-4DCA-8ACB-CDA3C83275B9")]
    public class OneWindowAddInServer : ApplicationAddInServer
    {
        /// <summary>
        /// The same value as the class's Guid attribute, in lower case. It is passed to
        /// OneWindowAddin.
        /// </summary>
        private const string ServerId = "9d2689b8-6b41-4dca-8acb-cda3c83275b9";
        private OneWindowAddin m_oneWindowAddin;
        private OneWindowAutomation m_automation;

        public void Activate(ApplicationAddInSite addInSiteObject, bool firstTime)
        {
            // On this return both fields stay null, so Deactivate skips the add-in and Automation
            // returns null.
            if (!VersionHandler.LoadThisOneWindowVersion(addInSiteObject.Application, GetType().Assembly))
                return;
            m_oneWindowAddin = new OneWindowAddin(ServerId);
            m_oneWindowAddin.Activate(addInSiteObject.Application);
            // Made only after the add-in is activated, so other add-ins never reach a half-built
            // add-in.
            m_automation = new OneWindowAutomation(m_oneWindowAddin);
        }

        public void Deactivate()
        {
            if (m_oneWindowAddin != null)
                m_oneWindowAddin.Deactivate();
            // Cleared so Automation returns null and a later Activate starts fresh.
            m_oneWindowAddin = null;
            m_automation = null;
        }

        /// <summary>
        /// Left empty; the ribbon's buttons run through the CommandExecuters that RibbonHandler
        /// registers.
        /// </summary>
        public void ExecuteCommand(int commandID) { }

        public object Automation { get { return m_automation; } }
    }

    /// <summary>
    /// The add-in's activation in Inventor: its handlers, ribbon, events, and the desktop's calls
    /// into Inventor (CsCallbackCommands).
    /// </summary>
    internal partial class OneWindowAddin
    {
        /// <summary>
        /// Made in Activate; the PreferenceChanged delegate reads it at call time.
        /// </summary>
        private PreferenceHandler m_preferenceHandler;

        internal void Activate(Inventor.Application inventorApplication)
        {
            m_inventorApplication = inventorApplication;
            m_csResources = new CsResources(resourceUnpacker);
            m_recentFilesHandler = new RecentFilesHandler();
            m_automationHandler = new AutomationHandler();
            m_embeddedControlsHandler = new EmbeddedControlsHandler(inventorApplication, m_clientId);
            m_ribbonHandler = new RibbonHandler(inventorApplication, m_clientId, m_recentFilesHandler);
            // CommandsHandler must exist before AddRibbon, because each button made there is
            // registered in CommandsHandler's lists.
            m_commandsHandler = new CommandsHandler(m_embeddedControlsHandler, inventorApplication, m_clientId, m_recentFilesHandler, this);
            m_ribbonHandler.AddRibbon(m_commandsHandler);
            m_progressHandler = new InventorProgressHandler(inventorApplication);
            m_selectionHandler = new SelectionHandler(inventorApplication);
            m_ApplicationEvents = inventorApplication.ApplicationEvents;
            m_FileUIEvents = inventorApplication.FileUIEvents;
            m_userInterfaceEvents = inventorApplication.UserInterfaceManager.UserInterfaceEvents;
            // FileHandler takes the event objects read on the lines above, so those reads must
            // come first.
            m_fileHandler = new FileHandler(inventorApplication, m_csResources, m_ribbonHandler, m_FileUIEvents, m_ApplicationEvents);
            m_fileHandler.AttachFileEvents();
            m_preferenceHandler = new PreferenceHandler(LogHandler);
            // A static hook, so CommandsHandler can start model sessions through this instance.
            CommandsHandler.NewModelSessionDel = NewModelSession;

            m_ApplicationEvents.OnCloseDocument += ApplicationEvents_OnCloseDocument;
            // The test sequence runs when Inventor is ready, in develop mode.
            if (Addin.DevelopMode)
                m_ApplicationEvents.OnReady += ApplicationEvents_OnReady;
            m_userInterfaceEvents.OnEnvironmentChange += UserInterfaceEvents_OnEnvironmentChange;

            CsCallbackCommands.ChangeMouseListenerAction = ChangeMouseListener;
            CsCallbackCommands.HighlightSelectedAction = HighLightSelected;
            CsCallbackCommands.RepaintAction = RedrawActiveView;
            CsCallbackCommands.ChangeSelectionFilterAction = ChangeSelectionFilter;
            CsCallbackCommands.SetRenderModeAction = SetRenderMode;
            CsCallbackCommands.FullWindowViewIsClosedNotifyAction = FullWindowViewIsClosedNotify;
            CsCallbackCommands.UpdateToolGroup = UpdateToolbars;
            CsCallbackCommands.SetToggleState = SetToggleState;
            CsCallbackCommands.PromptForStorage = PromptForStorage;
            // The name and value are packed into a two-element array, name first.
            CsCallbackCommands.PreferenceChanged = (name, value) => m_preferenceHandler.PreferenceChanged(new[] { name, value });
            CsCallbackCommands.OpenModelLibrary = OpenModelLibraryModel;
            // Reads ModelingDocument when the desktop calls, not at activation, so it saves
            // whichever document models at that moment.
            CsCallbackCommands.SaveChanges = () => FileHandler.SaveAndContinue(m_fileHandler.ModelingDocument);
            CsCallbackCommands.SetBlocked = SetBlocked;
            CsCallbackCommands.ShowGeometryInCad = IsGeomPresentInHost;
            CsCallbackCommands.TransferGeometryToCad = TransferGeometryToCad;
        }

        internal void Deactivate()
        {
            // Deactivate runs only after Activate completed, so the event objects and
            // m_fileHandler are set here.
            m_ApplicationEvents.OnCloseDocument -= ApplicationEvents_OnCloseDocument;
            m_ApplicationEvents.OnReady -= ApplicationEvents_OnReady;
            m_userInterfaceEvents.OnEnvironmentChange -= UserInterfaceEvents_OnEnvironmentChange;
            m_fileHandler.DettachFileEvents();
            if (m_graphicsHandler != null)
                m_graphicsHandler.Dispose();
            if (m_ixteTiaHandler != null)
                m_ixteTiaHandler.CloseIxteTia();
        }

        /// <summary>
        /// Leaving the analyze environment shows Inventor's own geometry; entering it shows the
        /// desktop's graphics.
        /// </summary>
        private void UserInterfaceEvents_OnEnvironmentChange(Environment environment, EnvironmentStateEnum environmentState,
            EventTimingEnum beforeOrAfter, NameValueMap context, out HandlingCodeEnum handlingCode)
        {
            // The out parameter is assigned first, because the method returns early on most
            // events.
            handlingCode = HandlingCodeEnum.kEventNotHandled;
            // Acts only after an environment becomes active, and only once graphics exist.
            if (m_graphicsHandler == null || beforeOrAfter != EventTimingEnum.kAfter || environmentState != EnvironmentStateEnum.kActivateEnvironmentState)
                return;
            // Compared by InternalName. Any environment other than the add-in's own counts as
            // Other.
            m_graphicsHandler.SetEnvironment(environment.InternalName == m_ribbonHandler.RennetorMultiphysicsAnalyzeEnvironment.InternalName
                ? CurrentEnvironment.Analyze : CurrentEnvironment.Other);
        }
    }
}
