/*
 * Exposes the controls of the materials dialog to a controller as plain properties, spread over
 * two tabs: field-dependent data and material properties. Most controls appear as a text property,
 * plus a separate Boolean Enabled property where the controller can toggle them, and instruction
 * labels also carry an Image. Lists and grids pass as arrays and indices, while the units tree and
 * the data tree are handed over as WinForms objects for the controller to work on directly.
 */
using System;
using System.Drawing;
using Rennetor.LiveLink.Excel.Core;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IMaterialsDialogView
    {
		string Title { get; set; }
		Icon FormIcon { get; set; }

		string OkButtonText { get; set; }
		string CancelButtonText { get; set; }
		string PropertyInstructionsGroupBoxText { get; set; }
		string FieldDependentDataTab { get; set; }
		string FieldVariableSettingsGroupBoxText { get; set; }
		Boolean FieldVariableSettingsGroupBoxEnabled { get; set; }
		string FieldVariableNameRangeLabel { get; set; }
		Boolean FieldVariableNameRangeLabelEnabled { get; set; }
		string FieldVariableNameRangeTextBox { get; set; }
		Boolean FieldVariableNameRangeTextBoxEnabled { get; set; }
		string AssignedModelInputLabel { get; set; }
		Boolean AssignedModelInputLabelEnabled { get; set; }
		string UnitLabel { get; set; }
		Boolean UnitLabelEnabled { get; set; }
		String NewFeaturesCheckBoxText { get; set; }
		/// <summary>
		/// NewFeaturesCheckBox holds the checked state, while NewFeaturesCheckBoxText holds the
		/// caption.
		/// </summary>
		Boolean NewFeaturesCheckBox { get; set; }
		string FieldInstructionsGroupBoxText { get; set; }
		Boolean CellSelectionLabelEnabled { get; set; }
		string CellSelectionLabel { get; set; }
		System.Drawing.Image CellSelectionLabelImage { get; set; }
		Boolean AssignModelInputSelectionLabelEnabled { get; set; }
		string AssignModelInputSelectionLabel { get; set; }
		System.Drawing.Image AssignModelInputSelectionLabelImage { get; set; }
		string UnitInputTextBox { get; set; }
		/// <summary>
		/// ModelInputComboBox takes the item texts and ModelInputComboBoxSelected the chosen index;
		/// the controller contract has a matching selected-index-changed handler.
		/// </summary>
		string[] ModelInputComboBox { get; set; }
		Int32 ModelInputComboBoxSelected { get; set; }
		string ModelInputUnitLabel { get; set; }
		Boolean ModelInputUnitLabelEnabled { get; set; }
		string AssignButtonText { get; set; }
		string MaterialPropertiesTab { get; set; }
		string DataRangeGroupBoxText { get; set; }
		string MaterialNamesRangeLabel { get; set; }
		string MaterialNamesRangeTextBox { get; set; }
		string PropertyNamesLabel { get; set; }
		string PropertyNamesRangeTextBox { get; set; }
		string MaterialPropertyGroupBoxText { get; set; }
		string UnitTextBox { get; set; }
		Boolean UnitTextBoxEnabled { get; set; }
		String ValidPropertiesLabel { get; set; }
		string MaterialPropertiesUnitLabel { get; set; }
		string MaterialNameRangeSelectionText { get; set; }
		string PropertyNameRangeSelectionText { get; set; }
		string GlobalInstructionsGroupBoxText { get; set; }
		string GlobalFieldDependentDataLabel { get; set; }
		Image GlobalFieldDependentDataLabelImage { get; set; }
		Boolean GlobalFieldDependentDataLabelEnabled { get; set; }
		string GlobalMaterialPropertiesLabel { get; set; }
		Image GlobalMaterialPropertiesLabelImage { get; set; }
		System.Drawing.Image MaterialNameRangeSelectionImage { get; set; }
		System.Drawing.Image PropertyNameRangeSelectionImage { get; set; }
		Image MaterialPropertySettingsAssignValidLabelImage { get; set; }
		string MaterialPropertySettingsAssignValidLabel { get; set; }
		/// <summary>
		/// The grid is exposed twice: its column collection as a read-only WinForms object, and its
		/// rows as an array of MaterialPropertySettings with a selected index and an enabled flag.
		/// </summary>
		System.Windows.Forms.DataGridViewColumnCollection MaterialPropertySettingsDataGridColumns { get; }
		MaterialPropertySettings[] MaterialPropertySettingsDataGrid { get; set; }
		Int32 MaterialPropertySettingsDataGridSelectedIndex { get; set; }
		Boolean MaterialPropertySettingsDataGridEnabled { get; set; }
		string NamesLabel { get; set; }
		Boolean MaterialPropertyUnitsTreeEnabled { get; set; }
		/// <summary>
		/// MaterialUnitsPropertySelectedNode is a settable TreeNode, while MaterialsDataTree gives
		/// read-only access to a whole TreeView.
		/// </summary>
		System.Windows.Forms.TreeNode MaterialUnitsPropertySelectedNode { get; set; }
		Boolean ModelInputDataEnabled { get; set; }
		System.Windows.Forms.TreeView MaterialsDataTree { get; }
		/// <summary>
		/// FieldRangeButtonEnabled is the only Enabled flag for a button here; the other buttons
		/// have captions only.
		/// </summary>
		Boolean FieldRangeButtonEnabled { get; set; }
    }
}
