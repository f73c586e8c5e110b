/*
 * Adds a Selections command to Inventor's part and assembly ribbons. The command stores each
 * entity of the active document's selection set as a named selection in one static dictionary
 * keyed by document name, then lists the selections in a dialog. Before a save, the document's
 * selections are serialized into a memory stream and passed to the selection handler. After an
 * open, the stored selections are read, their entities are looked up from reference keys, and they
 * are merged into the dictionary. The static members give other code access to that dictionary and
 * to the material-selection setting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Inventor;

namespace Rennetor.CadInterface.Selections
{
    /// <summary>
    /// The Selections button beside the Parameters button: it names the entities selected in
    /// Inventor as selections of the active document. The selections are saved in the document's
    /// private storage when it is saved and read back when it is opened; the export writes them
    /// with each body.
    /// </summary>
    public class SelectionUI
    {
        /// <summary>
        /// These fields are static, so all instances share one dictionary and one dialog.
        /// Constructing another SelectionUI replaces the handler and the dialog. This class only
        /// ever sets the flag to true.
        /// </summary>
        public static bool m_IsSelectionsChanged = false;
        public static SelectionHandler m_SelectionHandler;
        public static DocumentDictionary documentDictionary = new DocumentDictionary();
        public static SelectionDialog m_SelectionDialog;

        private readonly Inventor.Application m_InventorApplication;
        private readonly string m_AddInCLSIDString;

        public SelectionUI(Inventor.Application inventorApplication, string addInCLSIDString, object addin)
        {
            m_InventorApplication = inventorApplication;
            m_AddInCLSIDString = addInCLSIDString;
            m_SelectionHandler = new SelectionHandler(inventorApplication);
            m_SelectionDialog = new SelectionDialog();
            // The handlers receive every document save and open in the session, not just parts or
            // assemblies.
            m_InventorApplication.ApplicationEvents.OnSaveDocument += OnSaveDocument;
            m_InventorApplication.ApplicationEvents.OnOpenDocument += OnOpenDocument;
        }

        /// <summary>
        /// Adds a Selections button after the Parameters button of the part and assembly panels.
        /// </summary>
        public void AddRennetorRibbon(ButtonDefinition partParametersButton, ButtonDefinition assemblyParametersButton,
            RibbonPanel partPanel, RibbonPanel assemblyPanel)
        {
            ControlDefinitions definitions = m_InventorApplication.CommandManager.ControlDefinitions;
            ButtonDefinition partButton = definitions.AddButtonDefinition(LocalizationHelper.LocalizeAndCapitalizeAll("Selections"),
                "id_RennetorSelectionsPart", 0, m_AddInCLSIDString, "", "");
            ButtonDefinition assemblyButton = definitions.AddButtonDefinition(LocalizationHelper.LocalizeAndCapitalizeAll("Selections"),
                "id_RennetorSelectionsAssembly", 0, m_AddInCLSIDString, "", "");
            // Both buttons run the same handler; they differ only in internal name and panel.
            partButton.OnExecute += SelectionsButton_OnExecute;
            assemblyButton.OnExecute += SelectionsButton_OnExecute;
            partPanel.CommandControls.AddButton(partButton, true, true, partParametersButton.InternalName, false);
            assemblyPanel.CommandControls.AddButton(assemblyButton, true, true, assemblyParametersButton.InternalName, false);
        }

        /// <summary>
        /// Adds each selected entity to a selection named after it, then shows the selections.
        /// </summary>
        private void SelectionsButton_OnExecute(NameValueMap context)
        {
            Document document = m_InventorApplication.ActiveDocument;
            string documentName = Utils.GetDocumentName(m_InventorApplication);
            // Each entity is stored with its live object, for use in this session, and with its
            // reference key, context and document GUID, which are what the save writes.
            foreach (object entity in document.SelectSet)
            {
                string selectionName = Utils.InitializeSelectionName(documentName, entity, documentDictionary, m_InventorApplication);
                byte[] contextData;
                string documentGuid;
                byte[] entityId = Utils.GetSelectionObjectReferenceKey(entity, document.ReferenceKeyManager, out contextData, out documentGuid);
                // Type is read by late-bound reflection, since the entity is known only as object.
                // An entity without a Type property makes InvokeMember throw.
                ObjectTypeEnum type = (ObjectTypeEnum)entity.GetType().InvokeMember("Type", BindingFlags.GetProperty, null, entity, null);
                documentDictionary.Add(documentName, selectionName, new SelectionEntityObject(entityId, contextData)
                {
                    entity = entity,
                    DocumentGuid = documentGuid,
                    SelectionEntityType = Utils.GetEntityType(type, entity)
                });
                // An empty selection set leaves the flag unchanged, but the dialog is still shown.
                m_IsSelectionsChanged = true;
            }

            // A modeless form is disposed once it is closed, so a closed dialog is recreated
            // before it is shown.
            if (m_SelectionDialog == null || m_SelectionDialog.IsDisposed)
                m_SelectionDialog = new SelectionDialog();
            m_SelectionDialog.ShowSelections(documentDictionary, documentName);
        }

        private void OnSaveDocument(Document document, EventTimingEnum beforeOrAfter, NameValueMap context, out HandlingCodeEnum handlingCode)
        {
            handlingCode = HandlingCodeEnum.kEventNotHandled;
            string documentName = document.FullDocumentName;
            // Only the moment before the save is handled. Documents with no entry under their full
            // document name are skipped.
            if (beforeOrAfter != EventTimingEnum.kBefore || !documentDictionary.ContainsKey(documentName))
                return;
            // Failures are traced and swallowed, so a failed write does not stop the save itself.
            try
            {
                var stream = new MemoryStream();
                SerializeDeserializeSelections.SaveDocumentDictionary(stream, documentDictionary, documentName, document);
                m_SelectionHandler.SaveSelectionsToInventorFile(document, stream);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        private void OnOpenDocument(Document document, string fullDocumentName, EventTimingEnum beforeOrAfter, NameValueMap context, out HandlingCodeEnum handlingCode)
        {
            handlingCode = HandlingCodeEnum.kEventNotHandled;
            // Only the moment after the open is handled, when the document and its
            // ReferenceKeyManager exist.
            if (beforeOrAfter != EventTimingEnum.kAfter)
                return;
            try
            {
                DocumentDictionary loaded = Utils.RetrieveDocumentDictionaryFromFile(document);
                // A null result ends the handler without changing the shared dictionary.
                if (loaded == null)
                    return;
                foreach (SelectionsDictionary selections in loaded.Values)
                    Utils.GetSelectionObjectFromReferenceKey(selections, document.ReferenceKeyManager);
                m_SelectionHandler.AddLoadedSelectionsToActiveDocumentDictionary(documentDictionary, loaded, fullDocumentName);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        public static DocumentDictionary DeserializeSelections(Stream stream)
        {
            return SerializeDeserializeSelections.GetDocumentDictionary(stream);
        }

        public static DocumentDictionary GetStaticDocumentDictionary()
        {
            return documentDictionary;
        }

        public static bool GetGenerateMaterialSelectionsProperty()
        {
            // Without an open dialog this reads false, even though the dialog's check box starts
            // checked.
            return m_SelectionDialog != null && !m_SelectionDialog.IsDisposed && m_SelectionDialog.GenerateMaterialSelectionsCheckBox.Checked;
        }
    }

    /// <summary>
    /// Lists the selections of the document, and whether material selections are generated too.
    /// </summary>
    public class SelectionDialog : Form
    {
        public CheckBox GenerateMaterialSelectionsCheckBox { get; private set; }
        private readonly ListBox _selectionsList = new ListBox { Dock = DockStyle.Fill };

        public SelectionDialog()
        {
            Text = LocalizationHelper.LocalizeAndCapitalizeAll("Selections");
            GenerateMaterialSelectionsCheckBox = new CheckBox
            {
                Dock = DockStyle.Bottom,
                Text = LocalizationHelper.LocalizeAndCapitalize("Generate_material_selections"),
                Checked = true
            };
            Controls.Add(_selectionsList);
            Controls.Add(GenerateMaterialSelectionsCheckBox);
        }

        public void ShowSelections(DocumentDictionary documentDictionary, string documentName)
        {
            // The list is rebuilt on each call, and each line shows a selection name with its
            // entity count, such as "Hole (3)". A document with no selections gets an empty list.
            _selectionsList.Items.Clear();
            if (documentDictionary.ContainsKey(documentName))
                foreach (string selectionName in documentDictionary[documentName].Keys)
                    _selectionsList.Items.Add(selectionName + " (" + documentDictionary[documentName][selectionName].Count + ")");
            // Show is modeless, so Inventor stays usable while the list is open.
            Show();
        }
    }
}
