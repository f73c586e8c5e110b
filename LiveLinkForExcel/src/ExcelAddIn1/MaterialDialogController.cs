/*
 * Presenter that keeps a materials dialog view and a MaterialSetting command in step. The
 * constructor calls Bind, which copies labels, texts, grid rows and tree nodes from the command
 * into the view, then sets the status images and enabled states. Each event handler pushes the
 * relevant view values into the command, lets the command do the work, and copies any changed
 * values back to the view. After most edits, status images are recomputed from the view's current
 * texts and the command's grid. The new-features checkbox decides which field-dependent controls
 * are enabled and whether the Constant grid column is shown.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace ExcelAddIn1
{
    /// <summary>
    /// Controller for the material dialog, updates the dialog UI through the view IMaterialsDialogView.
    /// </summary>
    public class MaterialDialogController : IMaterialDialogController, IFormController
    {
        /// <summary>
        /// The controller only reads and writes the view through its properties and tree; it never
        /// creates or closes the view.
        /// </summary>
        private readonly IMaterialsDialogView _View;
        /// <summary>
        /// Typed as ICommand but cast to MaterialSetting wherever it is used. The constructor
        /// rejects only null, so any other command type makes every one of those casts null.
        /// </summary>
        private readonly ICommand _Command;

        /// <summary>
        /// Create a controller
        /// </summary>
        /// <param name="view">The view that the controller access</param>
        /// <param name="command">The command that this controller should call back to</param>
        public MaterialDialogController(IMaterialsDialogView view, ICommand command)
        {
            if (view == null)
                throw new ArgumentNullException("view");
            if (command == null)
                throw new ArgumentNullException("command");

            _View = view;
            _Command = command;

            // Binding happens immediately, so the command must already hold its texts, grid rows
            // and tree nodes when the controller is created.
            Bind();
        }

        #region Public Interface

        /// <summary>
        /// Any exception, including one caused by a null cast, is caught and written to debug
        /// output. The view is then left bound only up to the step that failed.
        /// </summary>
        public void Bind()
        {
            try
            {
                var materialSetting = _Command as MaterialSetting;

                //Bind ui controls to properties of the command..
                _View.NewFeaturesCheckBox = materialSetting.NewFeaturesCheckBox;

                //Tabs
                _View.FieldDependentDataTab = materialSetting.FieldDependentDataTab;

                //Field-Dependent Data Tab
                _View.NewFeaturesCheckBoxText = materialSetting.NewFeaturesCheckBoxText;
                _View.FieldVariableSettingsGroupBoxText = materialSetting.FieldVariableSettingsGroupBoxText;
                _View.FieldVariableNameRangeLabel = materialSetting.FieldVariableNameRangeLabel;
                _View.AssignedModelInputLabel = materialSetting.AssignedModelInputLabel;
                _View.UnitLabel = materialSetting.UnitLabel;
                _View.FieldInstructionsGroupBoxText = materialSetting.FieldInstructionsGroupBoxText;
                _View.CellSelectionLabel = materialSetting.CellSelectionLabel;
                _View.AssignModelInputSelectionLabel = materialSetting.AssignModelInputSelectionLabel;
                _View.ModelInputComboBox = materialSetting.ModelInputComboBox;
                _View.ModelInputComboBoxSelected = materialSetting.ModelInputComboBoxSelected;

                _View.FieldVariableNameRangeTextBox = materialSetting.FieldVariableNameRangeTextBox;
                _View.UnitTextBox = materialSetting.UnitTextBox;
                
                //Material Property Tab
                _View.MaterialPropertiesTab = materialSetting.MaterialPropertiesTab;
                _View.DataRangeGroupBoxText = materialSetting.DataRangeGroupBoxText;
                _View.MaterialNamesRangeLabel = materialSetting.MaterialNamesRangeLabel;
                _View.PropertyNamesLabel = materialSetting.PropertyNamesLabel;
                _View.MaterialPropertyGroupBoxText = materialSetting.MaterialPropertyGroupBoxText;
                _View.AssignButtonText = materialSetting.UpdateButton;
                _View.ValidPropertiesLabel = materialSetting.ValidPropertiesLabel;
                _View.MaterialPropertiesUnitLabel = materialSetting.MaterialPropertiesUnitLabel;
                _View.PropertyInstructionsGroupBoxText = materialSetting.PropertyInstructionsGroupBoxText;
                _View.MaterialNameRangeSelectionText = materialSetting.MaterialNameRangeSelectionText;
                _View.PropertyNameRangeSelectionText = materialSetting.PropertyNameRangeSelectionText;
                _View.MaterialNamesRangeTextBox = materialSetting.MaterialNamesRangeTextBox;
                _View.PropertyNamesRangeTextBox = materialSetting.PropertyNamesRangeTextBox;
                _View.NamesLabel = materialSetting.NamesLabel;
                _View.UnitInputTextBox = materialSetting.UnitInputTextBox;
                // The grid and its column visibility are applied only when there are rows. With
                // null or empty data, the view keeps its previous grid.
                if (materialSetting.MaterialPropertySettingsDataGrid != null && materialSetting.MaterialPropertySettingsDataGrid.Length > 0)
                {
                    _View.MaterialPropertySettingsDataGrid = materialSetting.MaterialPropertySettingsDataGrid;
                    SetDataGridVisibleState();
                }

                //Common
                _View.Title = materialSetting.Title;
                _View.FormIcon = materialSetting.FormIcon;
                _View.OkButtonText = materialSetting.OkButton;
                _View.CancelButtonText = materialSetting.CancelButton;
                _View.GlobalInstructionsGroupBoxText = materialSetting.GlobalInstructionsGroupBoxText;
                _View.GlobalFieldDependentDataLabel = materialSetting.GlobalFieldDependentDataLabel;
                _View.GlobalMaterialPropertiesLabel = materialSetting.GlobalMaterialPropertiesLabel;

                //TreeView
                _View.MaterialPropertyUnitsTreeEnabled = materialSetting.TreeViewEnabled;
                // Nodes are cleared, then added between BeginUpdate and EndUpdate so the tree is
                // not redrawn for each node. They are then sorted, so the displayed order does not
                // depend on the order of the command's array.
                _View.MaterialsDataTree.Nodes.Clear();
                _View.MaterialsDataTree.BeginUpdate();
                _View.MaterialsDataTree.Nodes.AddRange(materialSetting.MaterialUnitsProperties);
                _View.MaterialsDataTree.Sort();
                _View.MaterialsDataTree.EndUpdate();

                //Set Images
                SetInstructionsImage();

                //Set State for field dependent data based on the new features checkbox
                SetInstructionsEnabledState();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
            }
        }

        /// <summary>
        /// Hides the PropertyGroup column always, shows Constant only while the new-features
        /// checkbox is checked, and shows every other column. Column names must match exactly.
        /// </summary>
        private void SetDataGridVisibleState()
        {
            foreach (DataGridViewColumn col in _View.MaterialPropertySettingsDataGridColumns)
            {
                if (col.Name == "PropertyGroup")
                    col.Visible = false;
                else if (col.Name == "Constant")
                    col.Visible = _View.NewFeaturesCheckBox ? true : false;
                else
                    col.Visible = true;
            }
        }

        private void SetInstructionsEnabledState()
        {
            // Chained assignment gives every property on the left the checkbox value, so
            // unchecking the box disables all field-dependent controls at once.
            _View.FieldVariableSettingsGroupBoxEnabled =
            _View.FieldVariableNameRangeLabelEnabled =
            _View.UnitLabelEnabled =
            _View.AssignedModelInputLabelEnabled =
            _View.FieldVariableNameRangeTextBoxEnabled =
            _View.UnitTextBoxEnabled =
            _View.FieldRangeButtonEnabled =
            _View.ModelInputUnitLabelEnabled =
            _View.ModelInputDataEnabled =
            _View.CellSelectionLabelEnabled =
            _View.AssignModelInputSelectionLabelEnabled =
            _View.GlobalFieldDependentDataLabelEnabled =
                _View.NewFeaturesCheckBox;
        }

        /// <summary>
        /// Reads the view's text boxes rather than the command, so the images reflect what is typed
        /// even when the command did not accept it as a valid range. Each step's image depends only
        /// on whether its text is non-empty. The property grid counts as valid only when it has
        /// rows and none of them is unassigned. For example, with the field variable set but the
        /// unit empty, cell selection shows defined, while model input selection and the
        /// field-dependent summary show undefined.
        /// </summary>
        private void SetInstructionsImage()
        {
            var materialSetting = _Command as MaterialSetting;
            var isFieldVariableDefined = !string.IsNullOrEmpty(_View.FieldVariableNameRangeTextBox);
            var isUnitDefined = !string.IsNullOrEmpty(_View.UnitTextBox);
            var isNameRangeDefined = !string.IsNullOrEmpty(_View.MaterialNamesRangeTextBox);
            var isPropertiesRangeDefined = !string.IsNullOrEmpty(_View.PropertyNamesRangeTextBox);
            var isAssignedMaterialPropertiesValid = materialSetting.MaterialPropertySettingsDataGrid != null &&
                materialSetting.MaterialPropertySettingsDataGrid.Length > 0 &&
                !materialSetting.HasUnAssignedMaterialProperties(materialSetting.MaterialPropertySettingsDataGrid);

            _View.CellSelectionLabelImage = isFieldVariableDefined ? materialSetting.MaterialDefinedImage : materialSetting.MaterialUndefinedImage;
            _View.AssignModelInputSelectionLabelImage = isUnitDefined ? materialSetting.MaterialDefinedImage : materialSetting.MaterialUndefinedImage;
            _View.MaterialNameRangeSelectionImage = isNameRangeDefined ? materialSetting.MaterialDefinedImage : materialSetting.MaterialUndefinedImage;
            _View.PropertyNameRangeSelectionImage = isPropertiesRangeDefined ? materialSetting.MaterialDefinedImage : materialSetting.MaterialUndefinedImage;
            _View.MaterialPropertySettingsAssignValidLabelImage = isAssignedMaterialPropertiesValid ? materialSetting.MaterialDefinedImage : materialSetting.MaterialUndefinedImage;

            //Field Dependent Data is valid if both the Field Variable and Unit are defined
            _View.GlobalFieldDependentDataLabelImage = (isFieldVariableDefined && isUnitDefined) ? materialSetting.MaterialDefinedImage : materialSetting.MaterialUndefinedImage;
            //Material Property Settings is valid if both the Name and Property Range are defined and all rows in the Material Property Settings data grid are assigned
            _View.GlobalMaterialPropertiesLabelImage = (isNameRangeDefined && isPropertiesRangeDefined && isAssignedMaterialPropertiesValid) ? materialSetting.MaterialDefinedImage : materialSetting.MaterialUndefinedImage;
        }

        /// <summary>
        /// Round trip: the typed text goes to the command, UpdateNamesRange runs, and whatever text
        /// the command then holds replaces the view's text.
        /// </summary>
        public void OnNamesRangeButtonClick()
        {
            var command = _Command as MaterialSetting;
            command.MaterialNamesRangeTextBox = _View.MaterialNamesRangeTextBox;
            command.UpdateNamesRange();
            _View.MaterialNamesRangeTextBox = command.MaterialNamesRangeTextBox;
        }


        /// <summary>
        /// Same round trip as the names range button, applied to the property names range.
        /// </summary>
        public void OnPropRangeButtonClick()
        {
            var command = _Command as MaterialSetting;
            command.PropertyNamesRangeTextBox = _View.PropertyNamesRangeTextBox;
            command.UpdatePropRange();
            _View.PropertyNamesRangeTextBox = command.PropertyNamesRangeTextBox;
        }

        /// <summary>
        /// Pushes both range texts and the checkbox state before
        /// AddOrUpdateMaterialPropertyComments, so the command works on the view's final values.
        /// The field variable and unit texts are not copied here.
        /// </summary>
        public void OnOkClick()
        {
            var command = _Command as MaterialSetting;
            command.MaterialNamesRangeTextBox = _View.MaterialNamesRangeTextBox;
            command.PropertyNamesRangeTextBox = _View.PropertyNamesRangeTextBox;
            command.NewFeaturesCheckBox = _View.NewFeaturesCheckBox;
            command.AddOrUpdateMaterialPropertyComments();
        }

        /// <summary>
        /// Runs only when a grid row is selected, its index lies inside the grid, and that row has
        /// no unit yet. Rows that already have a unit keep it.
        /// </summary>
        public void OnTreeAfterSelect()
        {
            //Update Unit Text Box With Suggested Unit
            if (_View.MaterialPropertySettingsDataGridSelectedIndex > -1 &&
                _View.MaterialPropertySettingsDataGridSelectedIndex < _View.MaterialPropertySettingsDataGrid.Length &&
                string.IsNullOrEmpty(_View.MaterialPropertySettingsDataGrid[_View.MaterialPropertySettingsDataGridSelectedIndex].Unit))
            {
                var command = _Command as MaterialSetting;
                command.MaterialUnitsPropertySelectedNode = _View.MaterialUnitsPropertySelectedNode;
                // The suggested unit comes from MaterialLookup, keyed by the node text. If that
                // text is not a key, the node text itself is used as the unit.
                command.UnitInputTextBox = command.MaterialLookup.ContainsKey(_View.MaterialUnitsPropertySelectedNode.Text)
                    ? command.MaterialLookup[_View.MaterialUnitsPropertySelectedNode.Text].Unit
                    : _View.MaterialUnitsPropertySelectedNode.Text;
                _View.UnitInputTextBox = command.UnitInputTextBox;
            }
        }

        /// <summary>
        /// Copies the selected node, row index, unit text and checkbox to the command before
        /// AssignToProperty. Images are then refreshed because an assignment can change whether any
        /// row is still unassigned.
        /// </summary>
        public void OnAssignButtonClick()
        {
            var command = _Command as MaterialSetting;
            command.MaterialUnitsPropertySelectedNode = _View.MaterialUnitsPropertySelectedNode;
            command.MaterialPropertySettingsDataGridSelectedIndex = _View.MaterialPropertySettingsDataGridSelectedIndex;
            command.UnitInputTextBox = _View.UnitInputTextBox;
            command.NewFeaturesCheckBox = _View.NewFeaturesCheckBox;
            command.AssignToProperty();
            SetInstructionsImage();
        }

        /// <summary>
        /// Only a range the command accepts is forwarded and used to reload the material names. The
        /// images are refreshed either way.
        /// </summary>
        public void OnNamesRangeTextChanged()
        {
            var command = _Command as MaterialSetting;
            if (command.IsValidRange(_View.MaterialNamesRangeTextBox))
            {
                command.MaterialNamesRangeTextBox = _View.MaterialNamesRangeTextBox;
                command.UpdateMaterialNames(command.MaterialNamesRangeTextBox);
            }
            SetInstructionsImage();
        }

        /// <summary>
        /// A valid range rebuilds the grid from the command, reapplies column visibility to the new
        /// columns and enables the tree. An invalid range disables the tree but keeps the current
        /// grid.
        /// </summary>
        public void OnPropertiesRangeTextChanged()
        {
            var command = _Command as MaterialSetting;
            if (command.IsValidRange(_View.PropertyNamesRangeTextBox))
            {
                command.PropertyNamesRangeTextBox = _View.PropertyNamesRangeTextBox;
                command.UpdatePropertiesRange(_View.PropertyNamesRangeTextBox);
                _View.MaterialPropertySettingsDataGrid = command.MaterialPropertySettingsDataGrid;
                SetDataGridVisibleState();
                _View.MaterialsDataTree.Enabled = true;
            }
            else
            {
                _View.MaterialsDataTree.Enabled = false;
            }
            SetInstructionsImage();
        }

        public void OnModelInputComboBoxSelectedIndexChanged()
        {
            // Index -1 means no item is selected and would be out of range for ModelInputData.
            if (_View.ModelInputComboBoxSelected == -1)
                return;

            var command = _Command as MaterialSetting;
            command.ModelInputComboBoxSelected = _View.ModelInputComboBoxSelected;
            // Assumes ModelInputData is in the same order as the combo box items. The unit is
            // shown in brackets, so unit K becomes [K]. It also fills the unit text box, which
            // drives the unit image.
            command.UnitTextBox = command.ModelInputData[command.ModelInputComboBoxSelected].Unit;
            _View.ModelInputUnitLabel = string.Format("[{0}]", command.UnitTextBox);
            _View.UnitTextBox = command.UnitTextBox;
            SetInstructionsImage();
        }

        /// <summary>
        /// Selects the tree node that matches the entered row's property group and type. A row
        /// index of -1, an empty key, or no matching node leaves the tree and unit box unchanged.
        /// </summary>
        public void OnPropsDataGridViewRowEnter(int rowIndex)
        {
            var command = _Command as MaterialSetting;
            if (rowIndex > -1)
            {
                var group = _View.MaterialPropertySettingsDataGrid[rowIndex].PropertyGroup;
                var type = _View.MaterialPropertySettingsDataGrid[rowIndex].Type;
                var key = command.GetMaterialKey(group, type);
                if (!string.IsNullOrEmpty(key))
                {
                    // Find searches every tree level by node key; when several nodes match, only
                    // the first is selected.
                    var curNode = _View.MaterialsDataTree.Nodes.Find(key, true);
                    if (curNode.Length == 0)
                        return;
                    _View.MaterialsDataTree.SelectedNode = curNode[0];
                    _View.MaterialsDataTree.Select();
                    // The unit box shows the row's own unit, which may be empty.
                    _View.UnitInputTextBox = _View.MaterialPropertySettingsDataGrid[rowIndex].Unit;
                }
            }
        }

        /// <summary>
        /// Only the command flag, the enabled state and the grid column visibility are updated
        /// here. Images are left as they are.
        /// </summary>
        public void OnNewFeaturesCheckBoxCheckChanged()
        {
            var command = _Command as MaterialSetting;
            command.NewFeaturesCheckBox = _View.NewFeaturesCheckBox;
            SetInstructionsEnabledState();
            SetDataGridVisibleState();
        }

        /// <summary>
        /// Same round trip as the names range button, applied to the field variable name range.
        /// </summary>
        public void OnFieldRangeButtonClick()
        {
            var command = _Command as MaterialSetting;
            command.FieldVariableNameRangeTextBox = _View.FieldVariableNameRangeTextBox;
            command.UpdateFieldRange();
            _View.FieldVariableNameRangeTextBox = command.FieldVariableNameRangeTextBox;
        }

        /// <summary>
        /// Invalid text is not forwarded to the command, but the images are still refreshed from
        /// the view text.
        /// </summary>
        public void OnFieldVariableNameRangeTextChanged()
        {
            var command = _Command as MaterialSetting;
            if (command.IsValidRange(_View.FieldVariableNameRangeTextBox))
                command.FieldVariableNameRangeTextBox = _View.FieldVariableNameRangeTextBox;
            SetInstructionsImage();
        }
        #endregion
    }
}
