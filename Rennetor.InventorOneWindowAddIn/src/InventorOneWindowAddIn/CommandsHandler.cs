/*
 * Dispatches ribbon command tags to add-in actions and keeps ribbon toggle states in step.
 * ExecuteCommandAction handles some tags itself, such as new, open, recent files and model
 * library, and returns at once. Other tags fall through to shared code that flips registered
 * toggle buttons, raises PostToggleButtonToggled and, once IsRennetorStarted is true, forwards the
 * tag to CsCommands.RunAction. The caller fills ModelTreeSettingsToggleButtons and ToggleButtons
 * after construction. NewModelSessionDel and LogHandler are static hooks, and NewModel does
 * nothing while NewModelSessionDel is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling;
using Rennetor.InventorOneWindowAddIn.Common;
using Rennetor.InventorOneWindowAddIn.FileHandling;
using Rennetor.InventorOneWindowAddIn.Forms;
using Rennetor.InventorOneWindowAddIn.Properties;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
using Inventor;
using Communication;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// Routes ribbon command tags to local actions, and forwards them to the model server only once
    /// IsRennetorStarted is true.
    /// </summary>
    internal class CommandsHandler
    {
        #region Fields

        private readonly EmbeddedControlsHandler m_embeddedControlsHandler;

        private readonly RecentFilesHandler m_recentFilesHandler;   // To handle recentfile commands
        private readonly Inventor.Application m_inventorApplication;

        private string m_clientId;
        private bool m_isRennetorStarted; // represents the RENNETOR Multiphysics model server is started
        /// <summary>
        /// Each button's internal name, up to any ':', must be model_tree_settings followed by a
        /// ModelTreeViewOption member name, or Enum.Parse in UpdateModelTreeSettingsToggleButtons
        /// throws.
        /// </summary>
        public List<ButtonDefinition> ModelTreeSettingsToggleButtons = new List<ButtonDefinition>();
        /// <summary>
        /// Keyed by action tag. Only tags present here get their Pressed state changed in
        /// ExecuteCommandAction, and every tag in LinkedPostToggleButtons must be a key here,
        /// because the linked loop indexes each of them.
        /// </summary>
        public Dictionary<string, ButtonDefinition> ToggleButtons = new Dictionary<string, ButtonDefinition>();
        /// <summary>
        /// A mutually exclusive group: toggling one of these tags releases all the others, like
        /// radio buttons that can also be switched off.
        /// </summary>
        private List<string> LinkedPostToggleButtons = new List<string>() {  "evaluate3d", "line_first_point", "line_second_point", "line_dir", "line_normal", "plane_dir", "plane_first_point", "plane_second_point", "plane_normal" };
        private OneWindowAddin m_oneWindowAddin;
        /// <summary>
        /// Static, so it is shared by all handler instances. It is set true when the last
        /// registered toggle tag was evaluate3d and false for any other registered toggle tag. Tags
        /// not in ToggleButtons leave it unchanged.
        /// </summary>
        internal static bool M_EvaluateButtonToggled = true;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CommandsHandler(EmbeddedControlsHandler embeddedControlsHandler, Inventor.Application inventorApplication, string clientId,
           RecentFilesHandler recentFileHandler, OneWindowAddin oneWindowAddin)
        {
            // Initialize the identifier so that we can recognize a RENNETOR command
            CommandEndingIdentifier = "RENNETOR52a";
            CommandExecuterList = new List<CommandExecuter>();
            m_embeddedControlsHandler = embeddedControlsHandler;
            // The embedded controls handler is given the same identifier string this handler
            // holds.
            m_embeddedControlsHandler.CommandEndingIdentifier = CommandEndingIdentifier;

            m_clientId = clientId;
            m_inventorApplication = inventorApplication;
            m_recentFilesHandler = recentFileHandler;
            m_oneWindowAddin = oneWindowAddin;
            // The tree starts in NameId mode, but button Pressed states are not synced here; that
            // happens only when a model_tree_settings tag runs.
            SelectedModelTreeViewOption = ModelTreeViewOption.NameId;
        }

        #endregion Constructor

        #region Delegates and Events

        public delegate void PostToggleButtonToggledHandler();

        /// <summary>
        /// Raised after a tag in ToggleButtons has had its Pressed state changed, so subscribers
        /// see the new states.
        /// </summary>
        public event PostToggleButtonToggledHandler PostToggleButtonToggled;

        public delegate void NewModelSessionDelegate(NewModelSessionSelection modelLoadOption);

        #endregion Delegates and Events

        #region Properties

        /// <summary>
        /// NewModel raises this static hook. While it is null, NewModel shows no dialog and
        /// requests nothing.
        /// </summary>
        internal static NewModelSessionDelegate NewModelSessionDel { get; set; }

        /// <summary>
        /// Each member name, prefixed with model_tree_settings, is both an action tag handled by
        /// ExecuteCommandAction and the stem of a settings toggle button's internal name.
        /// </summary>
        public enum ModelTreeViewOption
        {
            Name,
            NameId,
            NameTag,
            TypeId,
            TypeTag
        }

        internal List<CommandExecuter> CommandExecuterList { get; private set; }



        public ModelTreeViewOption SelectedModelTreeViewOption { get; private set; }

        public string CommandEndingIdentifier { get; private set; }

     

       

        /// <summary>
        /// Gates forwarding. While false, ExecuteCommandAction calls CsCommands.RunAction only for
        /// testviewaction, and openmodlibButton opens the model library locally.
        /// </summary>
        public bool IsRennetorStarted
        {
            get { return m_isRennetorStarted; }
            set { m_isRennetorStarted = value; }
        }

        internal static ILogHandler LogHandler { get; set; }

        #endregion Properties

        #region Methods

        #region Com Interfaces

        /// <summary>
        /// Execute the action command.
        /// </summary>
        /// <param name="actionTag"></param>
        public void ExecuteCommandAction(string actionTag)
        {
            // Cases ending in return finish locally and skip the toggle and forwarding steps
            // below. Cases ending in break, and unknown tags through default, continue to those
            // steps with actionTag, which openmodlibButton may have rewritten.
            switch (actionTag)
            {
                case "new":
                    NewModel(ModelLoadOption.NewModelFromCadDoc);
                    return;
                case "open":
                    this.OpenLinkedDialog();
                    return;
                
                case "openmodlibButton":
                    // Without a running server the library opens from the embedded controls. With
                    // one, the tag is renamed to openapplib so the server handles it instead.
                    if (!m_isRennetorStarted)
                    {
                        m_embeddedControlsHandler.OpenModelLibrary();
                        return;
                    }
                    actionTag = "openapplib";
                    break;
                //recentfiles commands
                case "recentfile0":
                case "recentfile1":
                case "recentfile2":
                case "recentfile3":
                    // The last character gives the index: recentfile2 yields '2',
                    // Char.GetNumericValue returns 2.0, and the cast gives 2. Only these four tags
                    // reach this line, so the index stays in 0..3.
                    int recentfileIndex = (int)Char.GetNumericValue(actionTag[actionTag.Length - 1]);
                    string recentFileName = m_recentFilesHandler.GetRecentFileName(recentfileIndex);
                    // A missing file is skipped without a message, and the command still returns
                    // without forwarding.
                    if (System.IO.File.Exists(recentFileName))
                    {
                        FileHandler.OpenMphFile(recentFileName, false, false);
                    }
                    return;
                case "help_desk":
                    global::Communication.Communication.DocClient.DocRemoteClient.ShowHelpDesk();
                    return;
                // These view commands show a tab locally and then break, so the tag is still
                // forwarded when the server is running.
                case "open_log_view":
                    m_embeddedControlsHandler.ShowLogTab();
                    break;
                case "open_progress_view":
                    m_embeddedControlsHandler.ShowProgressTab();
                    break;
                case "show_table_view":
                    m_embeddedControlsHandler.ShowResultsTab();
                    break;
                case "show_external_process_view":
                    m_embeddedControlsHandler.ShowExternalProcess();
                    break;
                case "open_message_view":
                    m_embeddedControlsHandler.ShowMessagesTab();
                    break;

                // Each model tree option stores the selected view and resyncs the radio-style
                // Pressed states. The tag is then forwarded as well if the server is running.
                case "model_tree_settingsName":
                    SelectedModelTreeViewOption = ModelTreeViewOption.Name;
                    UpdateModelTreeSettingsToggleButtons();
                    break;
                case "model_tree_settingsNameId":
                    SelectedModelTreeViewOption = ModelTreeViewOption.NameId;
                    UpdateModelTreeSettingsToggleButtons();
                    break;
                case "model_tree_settingsNameTag":
                    SelectedModelTreeViewOption = ModelTreeViewOption.NameTag;
                    UpdateModelTreeSettingsToggleButtons();
                    break;
                case "model_tree_settingsTypeId":
                    SelectedModelTreeViewOption = ModelTreeViewOption.TypeId;
                    UpdateModelTreeSettingsToggleButtons();
                    break;
                case "model_tree_settingsTypeTag":
                    SelectedModelTreeViewOption = ModelTreeViewOption.TypeTag;
                    UpdateModelTreeSettingsToggleButtons();
                    break;
                case "reset_desktop":
                    this.m_embeddedControlsHandler.ResetDesktop();
                    return;
                // RunAction is called here regardless of IsRennetorStarted.
                case "testviewaction":
                    m_oneWindowAddin.CreateInventorTestRunner();
                    CsCommands.RunAction(actionTag);
                    break;

                //Trigger SendAction if toggle-able button is pressed
                default:
                    break;
            }

            // Refresh toggle button's status based on action
            if (ToggleButtons.ContainsKey(actionTag))
            {
                if (actionTag == "evaluate3d")
                {
                    CommandsHandler.M_EvaluateButtonToggled = true;
                }
                else
                {
                    CommandsHandler.M_EvaluateButtonToggled = false;
                }
                // Example: with line_dir pressed, pressing plane_normal flips plane_normal to
                // pressed and sets the other eight group members, line_dir included, to false.
                // Pressing plane_normal again releases it and leaves the whole group released.
                if (LinkedPostToggleButtons.Contains(actionTag))
                {
                    foreach (string toggleButton in LinkedPostToggleButtons)
                    {
                        if (actionTag.Equals(toggleButton))
                        {
                            ToggleButtons[toggleButton].Pressed = !ToggleButtons[toggleButton].Pressed;
                        }
                        else
                        {
                            ToggleButtons[toggleButton].Pressed = false;
                        }
                    }
                }
                else
                {
                    // Independent toggles flip only their own state.
                    ToggleButtons[actionTag].Pressed = !ToggleButtons[actionTag].Pressed;
                }
                if (PostToggleButtonToggled != null)
                {
                    PostToggleButtonToggled();
                }
            }

            // The length check keeps a blank tag from being sent. Tags whose cases return never
            // reach this point.
            if (actionTag.Length > 0 && m_isRennetorStarted)
            {
                CsCommands.RunAction(actionTag);
            }
        }

        #endregion Com Interfaces

        /// <summary>
        /// Saves the choice to user settings immediately, so it persists across sessions.
        /// </summary>
        internal void UpdateSelectServerAtStartup(bool connectToServer)
        {
            Settings.Default.SelectServerAtStartup = connectToServer;
            Settings.Default.Save();
        }

      
        
        private void UpdateModelTreeSettingsToggleButtons()
        {
            foreach (var button in ModelTreeSettingsToggleButtons)
            {
                // Only the part before the first ':' is used. For example,
                // model_tree_settingsTypeTag:x becomes model_tree_settingsTypeTag, then TypeTag
                // once the prefix is removed, which Enum.Parse maps to
                // ModelTreeViewOption.TypeTag.
                var binternalname = button.InternalName.Split(':').First();

                // Buttons whose stem matches the selected option are pressed and all others are
                // released. A stem that is not an exact member name makes Enum.Parse throw.
                if(SelectedModelTreeViewOption.Equals((ModelTreeViewOption)Enum.Parse(typeof(ModelTreeViewOption), binternalname.Replace
                    ("model_tree_settings", ""))))
                { 
                    button.Pressed = true;
                }
                else
                {
                    button.Pressed = false;
                }

            }
        }

        internal void NewModel(ModelLoadOption modelLoadOption)
        {
            if (NewModelSessionDel != null)
            {
                var activeDocument = m_inventorApplication.ActiveDocument;
                // A document without geometry gets a localized info dialog, and no session is
                // requested.
                if (IsDocumentEmpty(activeDocument))
                {
                    string infoString = "The_Inventor_document_contains_no_geometry";

                    var dlg = new InfoDialog {Message = infoString.LocalizeError()};
                    dlg.ShowDialog();
                    return;
                    
                }
                // Only the load option is meaningful here; the other three constructor arguments
                // are empty strings.
                var newModelSessionSelection = new NewModelSessionSelection(modelLoadOption,"","","");

                // just raise the event to notify the subscriber.
                NewModelSessionDel(newModelSessionSelection);
                
            }
        }

        /// <summary>
        /// Check if the document is empty
        /// Acoording to the document type respectively: Object overcounting
        /// </summary>
        /// <param name="sourceDocument"></param>
        /// <returns></returns>
        private static bool IsDocumentEmpty(_Document sourceDocument)
        {
            // An exception from any of the COM calls is logged and the document is treated as not
            // empty, so NewModel goes on to request the session. Document types other than part
            // and assembly also return false.
            try
            {
                //For part
                if (sourceDocument.DocumentType == DocumentTypeEnum.kPartDocumentObject)
                {
                    var partDoc = sourceDocument as PartDocument;
                    // A part counts as non-empty if it has any surface body or any work surface;
                    // either one is enough.
                    var fsurfacebodies = partDoc.ComponentDefinition.SurfaceBodies;
                    if (fsurfacebodies != null && fsurfacebodies.Count != 0)
                    {
                        return false;
                    }

                    var worksurfacesSurface = partDoc.ComponentDefinition.WorkSurfaces;
                    if (worksurfacesSurface != null && worksurfacesSurface.Count != 0)
                    {
                        return false;
                    }
                    //No surface body or worksurface
                    return true;

                }else if (sourceDocument.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
                {
                    //For assembly
                    var assemblyDoc = sourceDocument as AssemblyDocument;
                    // Only leaf occurrences are inspected, so nested subassemblies are judged by
                    // the components at the bottom of the tree. An assembly with no leaves counts
                    // as empty.
                    var leafOccurrences =  assemblyDoc.ComponentDefinition.Occurrences.AllLeafOccurrences;
                    if (leafOccurrences.Count == 0)
                    {
                        return true;
                    }

                    //Check for each allLeafOccurrence
                    foreach (ComponentOccurrence occ  in leafOccurrences)
                    {
                        // Any surface body on an occurrence ends the scan as non-empty. Otherwise,
                        // an occurrence backed by a part document is also checked for work
                        // surfaces.
                        if (occ.SurfaceBodies.Count !=0)
                        {
                            return false;
                        }

                        var doc = occ.Definition.Document as Document;
                        if (doc != null && (doc.DocumentType == DocumentTypeEnum.kPartDocumentObject))
                        {
                            var partDoc = doc as PartDocument;
                            if (partDoc != null && (partDoc.ComponentDefinition.WorkSurfaces != null) &&
                                partDoc.ComponentDefinition.WorkSurfaces.Count != 0)
                            {
                                return false;
                            }
                        }
                    }
                    // Reached only when no leaf has surface bodies or part work surfaces.
                    return true;
                }
            }
            catch (Exception e)
            {
                LogHandler.LogException(e);
            }
            return false;
        }

        internal void OpenLinkedDialog()
        {
            var rennetorModelList = new List<FileInfo>();
            // Links are read from the active Inventor document. If there are none, the user gets a
            // message naming that document and no selection form opens.
            rennetorModelList = FileHandler.ReadLinkedModels(m_inventorApplication.ActiveDocument);
            if (rennetorModelList.Count == 0)
            {
                var noModelDialog = new InfoDialog();
                // The localized text holds a '#' placeholder, which is replaced by the document's
                // display name.
                string message = "X_does_not_contain_any_links_to_RENNETOR_Multiphysics_models".LocalizeError().Replace("#", m_inventorApplication.ActiveDocument.DisplayName);
                noModelDialog.Message = message;
                noModelDialog.Caption = @"RENNETOR".LocalizeAndCapitalize();
                noModelDialog.ShowDialog();
                return;
            }

            //List all the rennetor models for the user to be able to open them
            var linkedForm = new OpenLinkedForm(rennetorModelList);
            if (linkedForm.ShowDialog() == DialogResult.OK)
            {
                // Cancel, or OK without a selection, opens nothing. The chosen file opens with the
                // first flag true, while the recent-file path passes false.
                if (linkedForm.SelectedMphFile != null)
                {
                    FileHandler.OpenMphFile(linkedForm.SelectedMphFile, true, false);
                }
            }
        }

        #endregion Methods
    }
}
