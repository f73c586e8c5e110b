/*
 * Adds one tab to the Part and to the Assembly ribbon, each with the three panels of Panels. In
 * each panel's array the first entry is the name and the rest are command tags. Each tag gets one
 * ButtonDefinition, made once and shared by both tabs. It is registered with CommandsHandler
 * through a CommandExecuter and sorted into the model-tree or post-processing toggle collections.
 * UpdateRibbon and SetToggleState look up buttons that only AddRibbon creates. The constructor
 * creates the analyze environment, and the later methods switch the active document into it or
 * back to its base environment.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rennetor.ComAddIn.AddIn;
using Rennetor.InventorOneWindowAddIn.Common;
using Inventor;
using Environment = Inventor.Environment;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// The add-in's ribbon and its analyze environment: a tab in the part and assembly ribbons whose
    /// buttons run their command tags through CommandExecuters, the recent files, and the
    /// post-processing toggles, enabled while results are processed.
    /// </summary>
    internal class RibbonHandler
    {
        /// <summary>
        /// Both tabs use this internal name; they sit in different ribbons.
        /// </summary>
        private const string TabInternalName = "id_TabRennetorMultiphysics";
        private static readonly string[] PartAndAssemblyRibbons = { "Part", "Assembly" };
        /// <summary>
        /// Buttons for these tags also go to CommandsHandler's ModelTreeSettingsToggleButtons.
        /// </summary>
        private static readonly string[] ModelTreeSettings = { "model_tree_settingsName", "model_tree_settingsNameId", "model_tree_settingsNameTag", "model_tree_settingsTypeId", "model_tree_settingsTypeTag" };
        /// <summary>
        /// Buttons for these tags are kept by tag in ToggleButtons for SetToggleState. They are
        /// enabled only in the PostProcessing context.
        /// </summary>
        private static readonly string[] PostProcessingToggles = { "evaluate3d", "line_first_point", "line_second_point", "line_dir", "line_normal", "plane_dir", "plane_first_point", "plane_second_point", "plane_normal" };

        /// <summary>The panels: their name, then their command tags.</summary>
        private static readonly string[][] Panels =
        {
            new[] { "Model", "new", "open", "openmodlibButton", "recentfile0", "recentfile1", "recentfile2", "recentfile3", "help_desk" },
            new[] { "Windows", "open_log_view", "open_progress_view", "show_table_view", "show_external_process_view", "open_message_view", "reset_desktop" }.Concat(ModelTreeSettings).ToArray(),
            new[] { "Results" }.Concat(PostProcessingToggles).ToArray()
        };

        private readonly Inventor.Application m_inventorApplication;
        private readonly string m_clientId;
        internal readonly RecentFilesHandler m_recentFilesHandler;
        private CommandsHandler m_commandsHandler;
        /// <summary>
        /// Caches buttons by tag, so the Assembly tab reuses the Part tab's definitions and each
        /// tag gets one CommandExecuter.
        /// </summary>
        private readonly Dictionary<string, ButtonDefinition> m_buttons = new Dictionary<string, ButtonDefinition>();

        public RibbonHandler(Inventor.Application inventorApplication, string clientId, RecentFilesHandler recentFilesHandler)
        {
            m_inventorApplication = inventorApplication;
            m_clientId = clientId;
            m_recentFilesHandler = recentFilesHandler;
            // The environment exists from construction, before AddRibbon, so the
            // environment-change handler can compare against it.
            RennetorMultiphysicsAnalyzeEnvironment = inventorApplication.UserInterfaceManager.Environments.Add("RENNETOR Multiphysics", "RENNETOR Multiphysics:Environment");
            // A change before AddRibbon finds no recent-file buttons and alters nothing.
            m_recentFilesHandler.RecentFilesChanged += UpdateRecentFiles;
        }

        public Environment RennetorMultiphysicsAnalyzeEnvironment { get; private set; }

        /// <summary>Adds the tab with a button for each command tag.</summary>
        internal void AddRibbon(CommandsHandler commandsHandler)
        {
            // Must be set before GetButton runs, since GetButton reads its identifier and lists.
            m_commandsHandler = commandsHandler;
            foreach (string ribbon in PartAndAssemblyRibbons)
            {
                // Runs for "Part" and then "Assembly"; the inner loop fills each tab.
                RibbonTab tab = m_inventorApplication.UserInterfaceManager.Ribbons[ribbon].RibbonTabs.Add("RENNETOR Multiphysics", TabInternalName, m_clientId);
                foreach (string[] panel in Panels)
                {
                    // The display name is localized. The internal name joins "id_Panel" with the
                    // raw name, e.g. "id_PanelResults".
                    RibbonPanel ribbonPanel = tab.RibbonPanels.Add(panel[0].Localize(), "id_Panel" + panel[0], m_clientId);
                    // Skip(1) drops the panel name, leaving only command tags.
                    foreach (string tag in panel.Skip(1))
                        ribbonPanel.CommandControls.AddButton(GetButton(tag), true);
                }
            }
            // Sets the initial state. NonSpecific is not PostProcessing, so all post-processing
            // toggles start disabled.
            UpdateRecentFiles();
            UpdateRibbon(ModelOperationContext.NonSpecific);
        }

        /// <summary>The button of a command tag, made once; its internal name is the tag and the command identifier.</summary>
        private ButtonDefinition GetButton(string tag)
        {
            ButtonDefinition button;
            // Hit for every tag on the second ribbon, so no definition is added twice.
            if (m_buttons.TryGetValue(tag, out button))
                return button;
            // The display name is localized, while the description and tooltip get the raw tag.
            // The internal name is the tag, a colon, then CommandsHandler's ending identifier,
            // e.g. "new:" plus that identifier.
            button = m_inventorApplication.CommandManager.ControlDefinitions.AddButtonDefinition(tag.Localize(),
                tag + ":" + m_commandsHandler.CommandEndingIdentifier, 0, m_clientId, tag, tag);
            m_buttons[tag] = button;
            // One executer per tag, created together with its button.
            m_commandsHandler.CommandExecuterList.Add(new CommandExecuter(m_commandsHandler, button, tag));
            if (ModelTreeSettings.Contains(tag))
                m_commandsHandler.ModelTreeSettingsToggleButtons.Add(button);
            if (PostProcessingToggles.Contains(tag))
                m_commandsHandler.ToggleButtons[tag] = button;
            return button;
        }

        /// <summary>The recent files' buttons show their file names; one with no file is disabled.</summary>
        private void UpdateRecentFiles()
        {
            // The four slots match recentfile0 to recentfile3 in the Model panel.
            for (int i = 0; i < 4; i++)
            {
                ButtonDefinition button;
                // Before AddRibbon no such button exists, and the slot is skipped.
                if (!m_buttons.TryGetValue("recentfile" + i, out button))
                    continue;
                string file = m_recentFilesHandler.GetRecentFileName(i);
                // File.Exists is false for null, empty or missing paths. An existing
                // "...\\beam.mph" shows "beam.mph"; a missing one shows "-" and is disabled.
                button.Enabled = System.IO.File.Exists(file);
                button.DisplayName = button.Enabled ? Path.GetFileName(file) : "-";
            }
        }

        /// <summary>The post-processing toggles are enabled while results are processed.</summary>
        internal void UpdateRibbon(ModelOperationContext modelOperationContext)
        {
            // Requires AddRibbon to have run; otherwise the lookup throws KeyNotFoundException.
            foreach (string tag in PostProcessingToggles)
                m_buttons[tag].Enabled = modelOperationContext == ModelOperationContext.PostProcessing;
        }

        internal void SetToggleState(string commandButton, bool state)
        {
            // Only the post-processing toggles are in ToggleButtons, so any other tag throws
            // KeyNotFoundException.
            m_commandsHandler.ToggleButtons[commandButton].Pressed = state;
        }

        internal void ActivateAnalyzeEnvironment()
        {
            ((Document)m_inventorApplication.ActiveDocument).EnvironmentManager.SetCurrentEnvironment(RennetorMultiphysicsAnalyzeEnvironment);
        }

        internal void DeactivateAnalyzeEnvironment()
        {
            // Returns the active document to its own base environment, leaving the analyze one.
            EnvironmentManager environmentManager = ((Document)m_inventorApplication.ActiveDocument).EnvironmentManager;
            environmentManager.SetCurrentEnvironment(environmentManager.BaseEnvironment);
        }

        internal bool IsAnalyzeEnvironmentActive()
        {
            // Checks the user interface's active environment, not the active document's.
            return m_inventorApplication.UserInterfaceManager.ActiveEnvironment.InternalName == RennetorMultiphysicsAnalyzeEnvironment.InternalName;
        }

        /// <summary>While a model session runs, the document is shown in the analyze environment.</summary>
        internal void InitializeOneWindowEnvironment(Document document)
        {
            // While no desktop runs, the document keeps its current environment.
            if (IxteTiaHandler.IsRennetorStarted)
                document.EnvironmentManager.SetCurrentEnvironment(RennetorMultiphysicsAnalyzeEnvironment);
        }
    }
}
