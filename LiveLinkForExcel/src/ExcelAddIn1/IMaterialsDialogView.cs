/*
 * Declares the materials dialog as a passive view. A controller sets every caption, image, enabled
 * flag and input value through these properties and reads the user's input back through them. The
 * members cover a field-dependent data tab, a material properties tab, global instructions, a
 * property settings grid and a units tree. Many controls appear as a text property plus a separate
 * Enabled flag, which are set independently.
 */
using Microsoft.Win32;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelAddIn1
{
    public interface IMaterialsDialogView
    {
        string Title { get; set; }
        Icon FormIcon { get; set; }
        string OkButtonText { get; set; }
        string CancelButtonText { get; set; }

        /// <summary>
        /// Members for the field-dependent data tab: its group captions, variable-name range text,
        /// assigned model input, unit label and new-features check box.
        /// </summary>
        string PropertyInstructionsGroupBoxText { get; set; }
        string FieldDependentDataTab { get; set; }
        string FieldVariableSettingsGroupBoxText { get; set; }
        bool FieldVariableSettingsGroupBoxEnabled { get; set; }
        string FieldVariableNameRangeLabel { get; set; }
        bool FieldVariableNameRangeLabelEnabled { get; set; }
        string FieldVariableNameRangeTextBox { get; set; }
        bool FieldVariableNameRangeTextBoxEnabled { get; set; }
        string AssignedModelInputLabel { get; set; }
        bool AssignedModelInputLabelEnabled { get; set; }
        string UnitLabel { get; set; }
        bool UnitLabelEnabled { get; set; }
        string NewFeaturesCheckBoxText { get; set; }
        /// <summary>
        /// This bool is the check box state, while NewFeaturesCheckBoxText holds its caption.
        /// </summary>
        bool NewFeaturesCheckBox { get; set; }
        string FieldInstructionsGroupBoxText { get; set; }
        bool CellSelectionLabelEnabled { get; set; }
        string CellSelectionLabel { get; set; }
        /// <summary>
        /// Each selection hint here is described by three members: text, an Enabled flag and an
        /// image.
        /// </summary>
        Image CellSelectionLabelImage { get; set; }

        bool AssignModelInputSelectionLabelEnabled { get; set; }
        string AssignModelInputSelectionLabel { get; set; }
        Image AssignModelInputSelectionLabelImage { get; set; }
        string UnitInputTextBox { get; set; }
        /// <summary>
        /// The combo box is set as a whole item list, and ModelInputComboBoxSelected is an index
        /// into that list.
        /// </summary>
        string[] ModelInputComboBox { get; set; }
        int ModelInputComboBoxSelected { get; set; }
        string ModelInputUnitLabel { get; set; }
        bool ModelInputUnitLabelEnabled { get; set; }
        string AssignButtonText { get; set; }
        /// <summary>
        /// Members for the material properties tab: the material names and property names range
        /// text boxes, the unit entry and their labels.
        /// </summary>
        string MaterialPropertiesTab { get; set; }
        string DataRangeGroupBoxText { get; set; }
        string MaterialNamesRangeLabel { get; set; }
        string MaterialNamesRangeTextBox { get; set; }
        string PropertyNamesLabel { get; set; }
        string PropertyNamesRangeTextBox { get; set; }
        string MaterialPropertyGroupBoxText { get; set; }
        string UnitTextBox { get; set; }
        bool UnitTextBoxEnabled { get; set; }
        string ValidPropertiesLabel { get; set; }
        string MaterialPropertiesUnitLabel { get; set; }
        /// <summary>
        /// Texts shown next to the material name and property name range selectors; their images
        /// follow further down.
        /// </summary>
        string MaterialNameRangeSelectionText { get; set; }
        string PropertyNameRangeSelectionText { get; set; }
        /// <summary>
        /// Global instructions section, with one label and one image for each of the two tabs.
        /// </summary>
        string GlobalInstructionsGroupBoxText { get; set; }
        string GlobalFieldDependentDataLabel { get; set; }
        Image GlobalFieldDependentDataLabelImage { get; set; }
        bool GlobalFieldDependentDataLabelEnabled { get; set; }
        string GlobalMaterialPropertiesLabel { get; set; }

        Image GlobalMaterialPropertiesLabelImage { get; set; }
        Image MaterialNameRangeSelectionImage { get; set; }
        Image PropertyNameRangeSelectionImage { get; set; }

        Image MaterialPropertySettingsAssignValidLabelImage { get; set; }
        string MaterialPropertySettingsAssignValidLabel { get; set; }
        /// <summary>
        /// Get-only, so columns are configured on the returned collection rather than replaced by
        /// assignment.
        /// </summary>
        DataGridViewColumnCollection MaterialPropertySettingsDataGridColumns { get; }
        /// <summary>
        /// Grid rows are exchanged as a MaterialPropertySettings array, and the selected row is
        /// given as an index.
        /// </summary>
        MaterialPropertySettings[] MaterialPropertySettingsDataGrid { get; set; }
        int MaterialPropertySettingsDataGridSelectedIndex { get; set; }
        bool MaterialPropertySettingsDataGridEnabled { get; set; }
        string NamesLabel { get; set; }
        bool MaterialPropertyUnitsTreeEnabled { get; set; }
        /// <summary>
        /// The units tree's selected node is read/write as a TreeNode, separate from the tree's
        /// Enabled flag.
        /// </summary>
        TreeNode MaterialUnitsPropertySelectedNode { get; set; }

        bool ModelInputDataEnabled { get; set; }

        /// <summary>
        /// Get-only, handing out the TreeView control itself rather than a copy of its nodes.
        /// </summary>
        TreeView MaterialsDataTree { get; }

        bool FieldRangeButtonEnabled { get; set; }
    }

}
