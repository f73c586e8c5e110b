/*
 * Binds a Windows Forms dialog to MaterialDialogController through IMaterialsDialogView. Control
 * events go one-to-one to controller methods. The controller reads and writes the dialog's state
 * through the properties, most of which wrap one control's Text, Enabled or Image. Text setters
 * turn null into an empty string, so the controller can pass null text without checking. The
 * combo, tree, grid and check box setters can raise the same events these handlers forward, so a
 * controller write may call back into the controller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  /// <summary>
  /// The materials dialog (material_settings), bound by MaterialDialogController: the material
  /// names and property names ranges, the model property assigned to each property (tree, grid,
  /// unit, Assign) and, on the second tab, the model input of field dependent data. Each step's
  /// status is shown by its label's image.
  /// </summary>
  public partial class MaterialsDialog : Form, IMaterialsDialogView
  {
    /// <summary>
    /// Set once, by the constructor's last statement. Until then it is null, which is why the
    /// change handlers test it.
    /// </summary>
    private readonly MaterialDialogController _Controller;

    /// <summary>
    /// Throws ArgumentNullException before any control is built when command is null.
    /// </summary>
    public MaterialsDialog(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      // The next line hands this view to the controller, so the controls have to exist first.
      InitializeComponent();
      // The field is assigned only after the controller's constructor returns. Any event that
      // constructor triggers by writing to the view reaches a handler while _Controller is still
      // null, and the handler skips it.
      _Controller = new MaterialDialogController(this, command);
    }

    /// <summary>
    /// Button clicks arrive only after the constructor has set _Controller, so the click handlers
    /// make no null check.
    /// </summary>
    private void btn_ok_Click(object sender, EventArgs e)
    {
      // Commits a cell that is still being edited into its bound MaterialPropertySettings row.
      // Without this, a value typed but not yet left would be missing when OnOkClick reads the
      // rows.
      grid_properties.EndEdit();
      // If OnOkClick throws, DialogResult and Close are never reached and the dialog stays open.
      _Controller.OnOkClick();
      DialogResult = DialogResult.OK;
      Close();
    }

    private void btn_names_Click(object sender, EventArgs e)
    {
      _Controller.OnNamesRangeButtonClick();
    }

    private void btn_properties_Click(object sender, EventArgs e)
    {
      _Controller.OnPropRangeButtonClick();
    }

    private void btn_fieldrange_Click(object sender, EventArgs e)
    {
      _Controller.OnFieldRangeButtonClick();
    }

    private void btn_assign_Click(object sender, EventArgs e)
    {
      _Controller.OnAssignButtonClick();
      // Repaints the grid so that values the controller changed in the bound rows during Assign
      // are drawn at once.
      grid_properties.Refresh();
    }

    private void text_names_TextChanged(object sender, EventArgs e)
    {
      // Like the other change handlers, this one is guarded because text and selection events can
      // fire while _Controller is still unassigned.
      if (_Controller != null) _Controller.OnNamesRangeTextChanged();
    }

    private void text_properties_TextChanged(object sender, EventArgs e)
    {
      if (_Controller != null) _Controller.OnPropertiesRangeTextChanged();
    }

    private void text_fieldrange_TextChanged(object sender, EventArgs e)
    {
      if (_Controller != null) _Controller.OnFieldVariableNameRangeTextChanged();
    }

    private void text_unitinput_TextChanged(object sender, EventArgs e)
    {
      if (_Controller != null) _Controller.OnUnitTextBoxTextChanged();
    }

    /// <summary>
    /// The CancelEventArgs is not passed on, so e.Cancel stays false and focus always leaves the
    /// unit box.
    /// </summary>
    private void text_unit_Validating(object sender, CancelEventArgs e)
    {
      if (_Controller != null) _Controller.OnInputUnitTextBoxValidating();
    }

    private void combo_modelinput_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_Controller != null) _Controller.OnModelInputComboBoxSelectedIndexChanged();
    }

    private void check_newfeatures_CheckedChanged(object sender, EventArgs e)
    {
      if (_Controller != null) _Controller.OnNewFeaturesCheckBoxCheckChanged();
    }

    private void tree_properties_AfterSelect(object sender, TreeViewEventArgs e)
    {
      if (_Controller != null) _Controller.OnTreeAfterSelect();
    }

    private void grid_properties_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
      // The entered row's index comes from the event arguments. During RowEnter the grid's
      // CurrentRow can still be the row being left, so
      // MaterialPropertySettingsDataGridSelectedIndex would not be reliable here.
      if (_Controller != null) _Controller.OnPropsDataGridViewRowEnter(e.RowIndex);
    }

    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    /// <summary>
    /// A null icon is ignored and the current one kept, while the Image properties below accept
    /// null and clear the image.
    /// </summary>
    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    public string[] ModelInputComboBox
    {
      // Cast<string> assumes every item is a string, which holds as long as items are added only
      // through this setter.
      get { return combo_modelinput.Items.Cast<string>().ToArray(); }
      set
      {
        // Clearing first makes this a replace rather than an append; null leaves the list empty.
        combo_modelinput.Items.Clear();
        if (value != null) combo_modelinput.Items.AddRange(value);
      }
    }

    public int ModelInputComboBoxSelected
    {
      get { return combo_modelinput.SelectedIndex; }
      // An index past the end clears the selection instead of throwing. With three items, 1
      // selects the second item, while 3 or 7 become -1. A changed index raises
      // SelectedIndexChanged, which calls back into the controller.
      set { combo_modelinput.SelectedIndex = value < combo_modelinput.Items.Count ? value : -1; }
    }

    /// <summary>
    /// The live column collection is exposed, so changes made through it alter the grid itself.
    /// </summary>
    public DataGridViewColumnCollection MaterialPropertySettingsDataGridColumns { get { return grid_properties.Columns; } }

    /// <summary>The property rows, shown and edited in place.</summary>
    public MaterialPropertySettings[] MaterialPropertySettingsDataGrid
    {
      // Returns the bound array itself, so in-place grid edits show up in it. An unbound grid
      // yields an empty array rather than null. The cast assumes DataSource is set only through
      // this property.
      get { return (MaterialPropertySettings[])grid_properties.DataSource ?? new MaterialPropertySettings[0]; }
      // Assigning null unbinds the grid; the getter then returns an empty array.
      set { grid_properties.DataSource = value; }
    }

    public int MaterialPropertySettingsDataGridSelectedIndex
    {
      // Returns -1 when the grid has no current row, for example when it is empty.
      get { return grid_properties.CurrentRow == null ? -1 : grid_properties.CurrentRow.Index; }
      // Indices out of range are ignored. Otherwise the row's first cell becomes current. When
      // that changes the row, it raises RowEnter and so reaches OnPropsDataGridViewRowEnter with
      // the same index.
      set { if (value >= 0 && value < grid_properties.RowCount) grid_properties.CurrentCell = grid_properties.Rows[value].Cells[0]; }
    }

    /// <summary>
    /// Selecting a different node raises AfterSelect, which forwards to OnTreeAfterSelect.
    /// </summary>
    public TreeNode MaterialUnitsPropertySelectedNode { get { return tree_properties.SelectedNode; } set { tree_properties.SelectedNode = value; } }

    /// <summary>
    /// The TreeView itself is exposed, so nodes are built and changed directly on the control.
    /// </summary>
    public TreeView MaterialsDataTree { get { return tree_properties; } }

    public string OkButtonText { get { return btn_ok.Text; } set { btn_ok.Text = value ?? string.Empty; } }

    public string CancelButtonText { get { return btn_cancel.Text; } set { btn_cancel.Text = value ?? string.Empty; } }

    public string PropertyInstructionsGroupBoxText { get { return group_propertyinstructions.Text; } set { group_propertyinstructions.Text = value ?? string.Empty; } }

    public string FieldDependentDataTab { get { return tab_field.Text; } set { tab_field.Text = value ?? string.Empty; } }

    public string FieldVariableSettingsGroupBoxText { get { return group_fieldvariable.Text; } set { group_fieldvariable.Text = value ?? string.Empty; } }

    public bool FieldVariableSettingsGroupBoxEnabled { get { return group_fieldvariable.Enabled; } set { group_fieldvariable.Enabled = value; } }

    public string FieldVariableNameRangeLabel { get { return label_fieldrange.Text; } set { label_fieldrange.Text = value ?? string.Empty; } }

    public bool FieldVariableNameRangeLabelEnabled { get { return label_fieldrange.Enabled; } set { label_fieldrange.Enabled = value; } }

    public string FieldVariableNameRangeTextBox { get { return text_fieldrange.Text; } set { text_fieldrange.Text = value ?? string.Empty; } }

    public bool FieldVariableNameRangeTextBoxEnabled { get { return text_fieldrange.Enabled; } set { text_fieldrange.Enabled = value; } }

    public string AssignedModelInputLabel { get { return label_modelinput.Text; } set { label_modelinput.Text = value ?? string.Empty; } }

    public bool AssignedModelInputLabelEnabled { get { return label_modelinput.Enabled; } set { label_modelinput.Enabled = value; } }

    public string UnitLabel { get { return label_unit.Text; } set { label_unit.Text = value ?? string.Empty; } }

    public bool UnitLabelEnabled { get { return label_unit.Enabled; } set { label_unit.Enabled = value; } }

    public string NewFeaturesCheckBoxText { get { return check_newfeatures.Text; } set { check_newfeatures.Text = value ?? string.Empty; } }

    /// <summary>
    /// Setting a different value raises CheckedChanged, which is forwarded to
    /// OnNewFeaturesCheckBoxCheckChanged.
    /// </summary>
    public bool NewFeaturesCheckBox { get { return check_newfeatures.Checked; } set { check_newfeatures.Checked = value; } }

    public string FieldInstructionsGroupBoxText { get { return group_fieldinstructions.Text; } set { group_fieldinstructions.Text = value ?? string.Empty; } }

    public bool CellSelectionLabelEnabled { get { return label_cellselection.Enabled; } set { label_cellselection.Enabled = value; } }

    public string CellSelectionLabel { get { return label_cellselection.Text; } set { label_cellselection.Text = value ?? string.Empty; } }

    public Image CellSelectionLabelImage { get { return label_cellselection.Image; } set { label_cellselection.Image = value; } }

    public bool AssignModelInputSelectionLabelEnabled { get { return label_assigninput.Enabled; } set { label_assigninput.Enabled = value; } }

    public string AssignModelInputSelectionLabel { get { return label_assigninput.Text; } set { label_assigninput.Text = value ?? string.Empty; } }

    public Image AssignModelInputSelectionLabelImage { get { return label_assigninput.Image; } set { label_assigninput.Image = value; } }

    public string UnitInputTextBox { get { return text_unitinput.Text; } set { text_unitinput.Text = value ?? string.Empty; } }

    public string ModelInputUnitLabel { get { return label_inputunit.Text; } set { label_inputunit.Text = value ?? string.Empty; } }

    public bool ModelInputUnitLabelEnabled { get { return label_inputunit.Enabled; } set { label_inputunit.Enabled = value; } }

    public string AssignButtonText { get { return btn_assign.Text; } set { btn_assign.Text = value ?? string.Empty; } }

    public string MaterialPropertiesTab { get { return tab_properties.Text; } set { tab_properties.Text = value ?? string.Empty; } }

    public string DataRangeGroupBoxText { get { return group_datarange.Text; } set { group_datarange.Text = value ?? string.Empty; } }

    public string MaterialNamesRangeLabel { get { return label_names.Text; } set { label_names.Text = value ?? string.Empty; } }

    public string MaterialNamesRangeTextBox { get { return text_names.Text; } set { text_names.Text = value ?? string.Empty; } }

    public string PropertyNamesLabel { get { return label_properties.Text; } set { label_properties.Text = value ?? string.Empty; } }

    public string PropertyNamesRangeTextBox { get { return text_properties.Text; } set { text_properties.Text = value ?? string.Empty; } }

    public string MaterialPropertyGroupBoxText { get { return group_property.Text; } set { group_property.Text = value ?? string.Empty; } }

    public string UnitTextBox { get { return text_unit.Text; } set { text_unit.Text = value ?? string.Empty; } }

    public bool UnitTextBoxEnabled { get { return text_unit.Enabled; } set { text_unit.Enabled = value; } }

    public string ValidPropertiesLabel { get { return label_valid.Text; } set { label_valid.Text = value ?? string.Empty; } }

    public string MaterialPropertiesUnitLabel { get { return label_propertyunit.Text; } set { label_propertyunit.Text = value ?? string.Empty; } }

    public string MaterialNameRangeSelectionText { get { return label_nameselection.Text; } set { label_nameselection.Text = value ?? string.Empty; } }

    public string PropertyNameRangeSelectionText { get { return label_propertyselection.Text; } set { label_propertyselection.Text = value ?? string.Empty; } }

    public string GlobalInstructionsGroupBoxText { get { return group_global.Text; } set { group_global.Text = value ?? string.Empty; } }

    public string GlobalFieldDependentDataLabel { get { return label_globalfield.Text; } set { label_globalfield.Text = value ?? string.Empty; } }

    public Image GlobalFieldDependentDataLabelImage { get { return label_globalfield.Image; } set { label_globalfield.Image = value; } }

    public bool GlobalFieldDependentDataLabelEnabled { get { return label_globalfield.Enabled; } set { label_globalfield.Enabled = value; } }

    public string GlobalMaterialPropertiesLabel { get { return label_globalproperties.Text; } set { label_globalproperties.Text = value ?? string.Empty; } }

    public Image GlobalMaterialPropertiesLabelImage { get { return label_globalproperties.Image; } set { label_globalproperties.Image = value; } }

    public Image MaterialNameRangeSelectionImage { get { return label_nameselection.Image; } set { label_nameselection.Image = value; } }

    public Image PropertyNameRangeSelectionImage { get { return label_propertyselection.Image; } set { label_propertyselection.Image = value; } }

    public Image MaterialPropertySettingsAssignValidLabelImage { get { return label_assignvalid.Image; } set { label_assignvalid.Image = value; } }

    public string MaterialPropertySettingsAssignValidLabel { get { return label_assignvalid.Text; } set { label_assignvalid.Text = value ?? string.Empty; } }

    public bool MaterialPropertySettingsDataGridEnabled { get { return grid_properties.Enabled; } set { grid_properties.Enabled = value; } }

    public string NamesLabel { get { return label_namescolumn.Text; } set { label_namescolumn.Text = value ?? string.Empty; } }

    public bool MaterialPropertyUnitsTreeEnabled { get { return tree_properties.Enabled; } set { tree_properties.Enabled = value; } }

    public bool ModelInputDataEnabled { get { return combo_modelinput.Enabled; } set { combo_modelinput.Enabled = value; } }

    public bool FieldRangeButtonEnabled { get { return btn_fieldrange.Enabled; } set { btn_fieldrange.Enabled = value; } }
  }
}
