/*
 * Routes ribbon action tags to local handling and, once a session is running, on to
 * CsCommands.RunAction. ExecuteCommandAction fully handles some tags itself and returns: new,
 * open, recent files, desktop reset and server-at-startup. Other tags fall through to shared
 * toggle-button bookkeeping and then to forwarding. Toggle state lives in ToggleButtons, keyed by
 * action tag, and in ModelTreeSettingsToggleButtons. This class never adds entries to either, so a
 * tag only toggles if its button was put there before the call. New-model requests go through the
 * static NewModelSessionDel, and only after IsDocumentEmpty finds geometry in the active Inventor
 * document.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling;
using Rennetor.InventorOneWindowAddIn.Common;
using Rennetor.InventorOneWindowAddIn.FileHandling;
using Rennetor.InventorOneWindowAddIn.Forms;
using Inventor;
using AssemblyDocument = Inventor.AssemblyDocument;
using ObjectTypeEnum = Inventor.ObjectTypeEnum;
using PartDocument = Inventor.PartDocument;
using SurfaceBody = Inventor.SurfaceBody;

namespace Rennetor.InventorOneWindowAddIn
{
    class CommandsHandler
    {
        /// <summary>
        /// Signature of the static hook that NewModel invokes with the built selection.
        /// </summary>
        public delegate void NewModelSessionDelegate(NewModelSessionSelection modelLoadOption);
        /// <summary>
        /// While this is null, NewModel does nothing at all, not even the empty-document check.
        /// </summary>
        internal static NewModelSessionDelegate NewModelSessionDel { get; set; }

        private readonly EmbeddedControlsHandler m_embeddedControlsHandler;
        private readonly RecentFilesHandler m_recentFilesHandler;

        private readonly Inventor.Application m_inventorApplication;
        private string m_clientId;

        /// <summary>
        /// Member names double as suffixes of the model_tree_settings action tags and button
        /// internal names. UpdateModelTreeSettingsToggleButtons parses them back with Enum.Parse,
        /// so renaming a member breaks that match.
        /// </summary>
        public enum ModelTreeViewOption
        {
            Name,
            NameId,
            NameTag,
            TypeId,
            TypeTag
        } ;

        /// <summary>
        /// Starts as NameId in the constructor and changes only through the model_tree_settings
        /// tags.
        /// </summary>
        public ModelTreeViewOption SelectedModelTreeViewOption { get; private set; }

        public delegate void PostToggleButtonToggledHandler();
        /// <summary>
        /// Raised after any tag found in ToggleButtons has had its pressed state changed.
        /// </summary>
        public event PostToggleButtonToggledHandler PostToggleButtonToggled;

        /// <summary>
        /// Decides whether tags are forwarded to CsCommands.RunAction. It also switches
        /// openmodlibButton and help_desk between local handling and forwarding. It is false until
        /// set from outside.
        /// </summary>
        private bool m_isRennetorStarted;
        public bool IsRennetorStarted
        {
            get { return m_isRennetorStarted; }
            set { m_isRennetorStarted = value; }
        }
        
        /// <summary>
        /// Buttons for the model tree display modes. Each internal name, up to its first ':', must
        /// be model_tree_settings followed by a ModelTreeViewOption member name.
        /// </summary>
        public List<ButtonDefinition> ModelTreeSettingsToggleButtons = new List<ButtonDefinition>();
        /// <summary>
        /// Indexed directly for Connect_to_Server_at_Startup and for every member of the linked
        /// group, so a missing key there throws KeyNotFoundException.
        /// </summary>
        public Dictionary<string, ButtonDefinition> ToggleButtons = new Dictionary<string, ButtonDefinition>();

        /// <summary>
        /// True initially and after evaluate3d. Any other tag present in ToggleButtons sets it
        /// false, even a tag outside the linked group.
        /// </summary>
        internal static bool M_EvaluateButtonToggled = true;

        private OneWindowAddin m_oneWindowAddin;

        /// <summary>
        /// Mutually exclusive group: pressing one member flips it and releases the other eight. All
        /// nine must be keys in ToggleButtons as soon as any one of them is used.
        /// </summary>
        private List<string> LinkedPostToggleButtons=new List<string> { 
            "evaluate3d", 
            "line_first_point", 
            "line_second_point", 
            "line_dir", 
            "line_normal", 
            "plane_dir", 
            "plane_first_point",
            "plane_second_point",
            "plane_normal"
        };

        /// <summary>
        /// Stores the collaborators and gives the embedded controls handler the same
        /// CommandEndingIdentifier this class holds.
        /// </summary>
        public CommandsHandler(EmbeddedControlsHandler embeddedControlsHandler, Inventor.Application inventorApplication, 
            string clientId, RecentFilesHandler recentFileHandler,
            OneWindowAddin oneWindowAddin)
        {
            CommandEndingIdentifier = "RENNETOR51";   //This is an identifier for which version of the addin is intstalled.
            CommandExecuterList = new List<CommandExecuter>();
            m_embeddedControlsHandler = embeddedControlsHandler;
            // Must come after the assignment above, because it copies the property's current
            // value.
            m_embeddedControlsHandler.CommandEndingIdentifier = CommandEndingIdentifier;
            m_clientId = clientId;
            m_inventorApplication = inventorApplication;
            m_recentFilesHandler = recentFileHandler;
            m_oneWindowAddin = oneWindowAddin;
            SelectedModelTreeViewOption = ModelTreeViewOption.NameId;
        }

        /// <summary>
        /// Created empty in the constructor; this class only exposes the list.
        /// </summary>
        internal List<CommandExecuter> CommandExecuterList
        {
            get;
            private set;
        }

        public string CommandEndingIdentifier
        {
            get;
            private set;
        }

        /// <summary>
        /// Cases ending in return are handled entirely here. Cases ending in break, and unknown
        /// tags, go on to the toggle block and then to forwarding. When a session is running,
        /// openmodlibButton is rewritten to openapplib, so both the ToggleButtons lookup and the
        /// forwarded tag use the new name. Example: with a session started, help_desk falls through
        /// and is forwarded unchanged. Without one, the local help page is opened and the method
        /// returns.
        /// </summary>
        public void ExecuteCommandAction(string actionTag)
        {
            switch (actionTag)
            {
                case "new":
                    NewModel(ModelLoadOption.Download);
                    return;
                case "open":
                    OpenLinkedDialog();
                    return;
                case "openmodlibButton":
                    if (!m_isRennetorStarted)
                    {
                        m_embeddedControlsHandler.OpenModelLibrary();
                        return;
                    }
                    actionTag = "openapplib";
                    break;
                case "Connect_to_Server_at_Startup":
                    UpdateSelectServerAtStartup();
                    return;

                case "recentfile0":
                case "recentfile1":
                case "recentfile2":
                case "recentfile3":
                    {
                        // Takes the final character as the slot. For recentfile2 the character '2'
                        // gives 2.0, which is cast to index 2. Only the four listed tags reach
                        // here, so the index is 0 to 3.
                        int index = (int) Char.GetNumericValue(actionTag[actionTag.Length - 1]);
                        string fileName = m_recentFilesHandler.GetRecentFileName(index);
                        // A recent entry whose file no longer exists is skipped without any
                        // message.
                        if (File.Exists(fileName))
                        {
                            FileHandler.OpenMphFile(fileName, false, false);
                        }
                    }

                    return;
                case "help_desk":
                    if (!IsRennetorStarted)
                    {
                        try
                        {
                            // Process.Start on a file path lets the shell open it with its default
                            // handler; any failure is only logged.
                            string url = Path.Combine(CsPaths.CsRoot, @"doc\html\rennetor\helpdesk.htm ");
                            Process.Start(url);
                        }
                        catch (Exception ex)
                        {
                            LogHandler.LogException(ex);
                        }
                        return;
                    }

                    break;
                case "open_log_view":
                    // These view tags act locally and still fall through, so while a session runs
                    // they are also forwarded.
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

                case "model_tree_settingsName":
                    // Each display-mode tag stores its option, then refreshes every mode button so
                    // only the matching one stays pressed. The tag then continues to the toggle
                    // block like any other.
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
                    m_embeddedControlsHandler.ResetDesktop();
                    return;
                case "testviewaction":
                    // Unlike other tags, this one is passed to RunAction here regardless of the
                    // started flag, after the test runner is created.
                    m_oneWindowAddin.CreateInventorTestRunner();
                    CsCommands.RunAction(actionTag);
                    break;
                default:
                    break;
            }


            // Only tags registered in ToggleButtons get toggle handling. A null tag would make
            // ContainsKey throw ArgumentNullException.
            if (ToggleButtons.ContainsKey(actionTag))
            {
                if (actionTag == "evaluate3d")
                {
                    M_EvaluateButtonToggled = true;
                }
                else
                {
                    M_EvaluateButtonToggled = false;
                }

                //Inventor does not propose a grouping of toggle buttons, 
                //we must therefore take care of the button state manually.
                if (LinkedPostToggleButtons.Contains(actionTag))
                {
                    // Example: pressing line_dir while plane_normal is pressed sets line_dir to
                    // pressed and releases plane_normal and the rest. Pressing line_dir again
                    // releases it, leaving none pressed.
                    foreach (string button in LinkedPostToggleButtons)
                    {
                        if (actionTag.Equals(button))
                        {
                            ToggleButtons[button].Pressed = !ToggleButtons[button].Pressed;    
                        }
                        else
                        {
                            ToggleButtons[button].Pressed = false;
                        }
                    }

                        
                }
                else
                {
                    // Buttons outside the linked group flip on their own without affecting others.
                    ToggleButtons[actionTag].Pressed = !ToggleButtons[actionTag].Pressed;
                }
                

                // Checked for null so the event works with no subscriber.
                if (PostToggleButtonToggled != null)
                {
                    PostToggleButtonToggled();
                }
            }
            // An empty tag is never forwarded, and nothing is forwarded before a session starts.
            if (actionTag.Length > 0)
            {
                if (m_isRennetorStarted)
                {
                    CsCommands.RunAction(actionTag);
                }
            }
        }

        /// <summary>
        /// Flips the persisted setting, saves it at once and sets the button's pressed state to the
        /// stored value. Its tag returns before the shared toggle block, so the button is not
        /// flipped a second time there.
        /// </summary>
        internal void UpdateSelectServerAtStartup()
        {
            if (Properties.Settings.Default.SelectServerAtStartup)
            {
                Properties.Settings.Default.SelectServerAtStartup = false;
                Properties.Settings.Default.Save();
                ToggleButtons["Connect_to_Server_at_Startup"].Pressed = false;
            }
            else
            {
                Properties.Settings.Default.SelectServerAtStartup = true;
                Properties.Settings.Default.Save();
                ToggleButtons["Connect_to_Server_at_Startup"].Pressed = true;
            }
        }

        /// <summary>
        /// Matches each button by cutting its internal name at the first ':' and removing the
        /// model_tree_settings prefix, then parsing the rest as a ModelTreeViewOption. Example:
        /// model_tree_settingsTypeId:X gives TypeId, which is pressed only if TypeId is selected. A
        /// remainder that is not a member makes Enum.Parse throw ArgumentException, which nothing
        /// here catches.
        /// </summary>
        private void UpdateModelTreeSettingsToggleButtons()
        {
            foreach(ButtonDefinition modelTreeSettingsToggleButton in ModelTreeSettingsToggleButtons)
            {
                string currentButtonName = modelTreeSettingsToggleButton.InternalName.Split(':').First();;
                
                if (SelectedModelTreeViewOption.Equals(Enum.Parse(typeof(ModelTreeViewOption), currentButtonName.Replace("model_tree_settings", ""))))
                {
                    modelTreeSettingsToggleButton.Pressed = true;
                }
                else
                {
                    modelTreeSettingsToggleButton.Pressed = false;
                }
                
            }
        }

        /// <summary>
        /// Reached with ModelLoadOption.Download from the new tag. If the active document has no
        /// geometry, a localized error dialog is shown and the hook is not called. Otherwise the
        /// hook receives a selection carrying the load option and three empty strings.
        /// </summary>
        internal void NewModel(ModelLoadOption modelLoadOption)  
        {
            if (NewModelSessionDel != null)
            {
                if (IsDocumentEmpty(m_inventorApplication.ActiveDocument))
                {
                    string error = "The_Inventor_document_contains_no_geometry";
                    InfoDialog infodialog = new InfoDialog();
                    infodialog.Message = CsResources.LocalizeError(error);
                    infodialog.ShowDialog();
                }
                else
                {
                    NewModelSessionSelection newModelSessionSelection =
                        new NewModelSessionSelection(modelLoadOption, "",
                            "", "");

                    NewModelSessionDel.Invoke(newModelSessionSelection);
                }

            }
        }

        /// <summary>
        /// A part is non-empty if it has any surface body or work surface. An assembly with no leaf
        /// occurrences is empty; otherwise it is non-empty as soon as one leaf has a surface body,
        /// or its part document has a work surface. Other document types, and any exception (which
        /// is logged), return false. So a null active document lets NewModel proceed as if geometry
        /// were present.
        /// </summary>
        private static bool IsDocumentEmpty(Document sourceDocument)
        {
            try
            {
                if (sourceDocument.DocumentType == DocumentTypeEnum.kPartDocumentObject)
                {
                    PartDocument partDocument = sourceDocument as PartDocument;

                    if (partDocument.ComponentDefinition.SurfaceBodies != null &&
                        partDocument.ComponentDefinition.SurfaceBodies.Count > 0)
                    {
                        return false;

                    }

                    if (partDocument.ComponentDefinition.WorkSurfaces != null &&
                        partDocument.ComponentDefinition.WorkSurfaces.Count > 0)
                    {
                        return false;
                    }

                    return true;
                }
                else if (sourceDocument.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
                {
                    AssemblyDocument assemblyDocument = sourceDocument as AssemblyDocument;
                    // Only leaf occurrences are inspected, so sub-assembly levels are judged
                    // through their leaves.
                    var allLeafOccurrences =
                        assemblyDocument.ComponentDefinition.Occurrences.AllLeafOccurrences;

                    if (allLeafOccurrences.Count == 0)
                    {
                        return true;
                    }

                    foreach (ComponentOccurrence component in allLeafOccurrences)
                    {
                        if (component.SurfaceBodies.Count > 0)
                        {
                            return false;
                        }

                        // A leaf whose definition is not a part document is judged only by its
                        // surface bodies.
                        Document compdoc = component.Definition.Document as Document;
                        if (compdoc != null && compdoc.DocumentType == DocumentTypeEnum.kPartDocumentObject)
                        {
                            PartDocument partDocument = compdoc as PartDocument;
                            if (partDocument != null && partDocument.ComponentDefinition.WorkSurfaces != null &&
                                partDocument.ComponentDefinition.WorkSurfaces.Count > 0)
                            {
                                return false;
                            }
                        }
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
            
            return false;
        }

        /// <summary>
        /// Reads the links stored in the active document. With none, it shows a message in which
        /// '#' in the localized text is replaced by the document's display name, then returns.
        /// Otherwise the chosen model is opened only on OK with a non-null selection.
        /// </summary>
        internal void OpenLinkedDialog()
        {
            List<FileInfo> links = new List<FileInfo>();

            links = FileHandler.ReadLinkedModels(m_inventorApplication.ActiveDocument);

            if (links.Count == 0)
            {
                InfoDialog infoDialog = new InfoDialog();
                string message = CsResources.LocalizeError("X_does_not_contain_any_links_to_RENNETOR_Multiphysics_models").Replace("#", m_inventorApplication.ActiveDocument.DisplayName);
                infoDialog.Message = message;
                infoDialog.Caption = CsResources.LocalizeAndCapitalize("RENNETOR");
                infoDialog.ShowDialog();
                return;
            }


            OpenLinkedForm openLinked = new OpenLinkedForm(links);
            if (openLinked.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (openLinked.SelectedMphFile != null)
                {
                    FileHandler.OpenMphFile(openLinked.SelectedMphFile, true, false);
                }
            }

        }
    }
}
