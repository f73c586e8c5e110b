/*
 * Adds two buttons to the part and assembly LiveLink panels. The constructor subscribes AddButtons
 * to the ParameterUI event that AddRennetorRibbon raises after both panels are built, so the
 * buttons are created only once the panels exist. Each button's click goes through Run, so an
 * exception is written to the log handler and does not propagate out of the Inventor command.
 */
using System;
using Rennetor.CadInterface.CADParameters;
using Rennetor.LiveLink.ApplicationsLaunching;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;

namespace Rennetor.CadInterface
{
    /// <summary>
    /// The RENNETOR Server and Run Application buttons, added to the LiveLink panels once the
    /// ribbon exists: the first shows the applications library of a server, the second runs an
    /// .mph application with the installed RENNETOR Multiphysics.
    /// </summary>
    internal class ApplicationsHandling
    {
        private readonly Inventor.Application m_inventorApplication;
        private readonly string m_addInCLSIDString;
        private readonly ParameterUI m_parameterUI;
        private readonly string m_rennetorRoot;
        private readonly ILogHandler m_logHandler;
        private readonly ApplicationsUtil m_applicationsUtil;

        public ApplicationsHandling(Inventor.Application inventorApplication, string addInCLSIDString, ParameterUI parameterUI, string rennetorRoot, ILogHandler logHandler)
        {
            m_inventorApplication = inventorApplication;
            m_addInCLSIDString = addInCLSIDString;
            m_parameterUI = parameterUI;
            m_rennetorRoot = rennetorRoot;
            m_logHandler = logHandler;
            m_applicationsUtil = new ApplicationsUtil(rennetorRoot);
            // AddRennetorRibbon raises this event only on its first call and returns early
            // afterwards, so this object must be constructed before the ribbon is built, or
            // AddButtons is never called.
            m_parameterUI.OnRennetorRibbonAdded += AddButtons;
        }

        private void AddButtons()
        {
            Inventor.ControlDefinitions definitions = m_inventorApplication.CommandManager.ControlDefinitions;
            // The server button's caption comes from ApplicationsUtil, while the run button's
            // caption goes through the localization helper.
            Inventor.ButtonDefinition serverButton = definitions.AddButtonDefinition(m_applicationsUtil.GetApplicationsLibraryTitle(),
                "id_RennetorApplicationsLibrary", 0, m_addInCLSIDString, "", "");
            Inventor.ButtonDefinition runButton = definitions.AddButtonDefinition(LocalizationHelper.LocalizeAndCapitalizeAll("Run_Application"),
                "id_RennetorRunApplication", 0, m_addInCLSIDString, "", "");
            // The OnExecute context argument is ignored. Each handler only forwards to the utility
            // through Run.
            serverButton.OnExecute += context => Run(() => m_applicationsUtil.ConnectToServerBrowserExternWindow(true));
            runButton.OnExecute += context => Run(() => ApplicationsUtil.RunMphApplication(m_rennetorRoot));
            // Both button definitions are shared by the part and the assembly panel. Each panel
            // gets its own controls, with the server button first.
            foreach (Inventor.RibbonPanel panel in new[] { m_parameterUI.ParametersPartRibbonPanel, m_parameterUI.ParametersAssemblyRibbonPanel })
            {
                panel.CommandControls.AddButton(serverButton, true);
                panel.CommandControls.AddButton(runButton, true);
            }
        }

        /// <summary>
        /// The exception is logged and then swallowed. A failed server connection or application
        /// launch ends the command quietly, and nothing is rethrown to Inventor.
        /// </summary>
        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                m_logHandler.LogException(ex);
            }
        }
    }
}
