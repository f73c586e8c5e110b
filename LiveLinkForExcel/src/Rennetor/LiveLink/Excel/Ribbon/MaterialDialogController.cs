/*
 * Connects a materials dialog view to a MaterialSetting command. The constructor checks both
 * arguments and calls Bind, which copies captions, range texts, check state, grid rows and tree
 * nodes from the command into the view. Each event handler follows the same pattern: it pushes the
 * current view values into the command, calls one of the command's update methods, copies any
 * changed values back to the view, and then redraws the status images with SetInstructionsImage.
 * Every handler casts the command to MaterialSetting. The NewFeaturesCheckBox value decides which
 * field-dependent controls are enabled and whether the Constant grid column is shown.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using VelteLix;

using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Materials Dialog Form Controller
    /// </summary>
    public class MaterialDialogController : IMaterialDialogController, IFormController
    {
        /// <summary>
        /// The dialog view. All reads and writes of control state go through this field; the
        /// controller never touches the form's controls directly.
        /// </summary>
        private readonly IMaterialsDialogView _View;
        /// <summary>
        /// Supplied as an ICommand, but every method reads it through a cast to MaterialSetting,
        /// which holds the texts, ranges and assignment logic.
        /// </summary>
        private readonly ICommand _Command;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view"></param>
        /// <param name="command"></param>
        public MaterialDialogController(IMaterialsDialogView view, ICommand command)
        {
            // Both arguments are checked before anything is stored, so Bind never runs with a null
            // view or command.
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            
            this._View = view;
            this._Command = command;

            // Bind runs inside the constructor, so the view is filled before the caller receives
            // the controller.
            Bind();
        }

        /// <summary>
        /// Bind MaterialsDialogForm items
        /// </summary>
        public void Bind()
        {
            // Get MaterialSetting command
            try
            {
                // Everything from this cast to the last view update runs inside the try block. Any
                // exception, including one caused by a command that is not a MaterialSetting, is
                // written to Debug output and leaves the view only partly filled.
                MaterialSetting settingCommand = _Command as MaterialSetting;

                _View.NewFeaturesCheckBox = settingCommand.NewFeaturesCheckBox;
                _View.FieldDependentDataTab = settingCommand.FieldDependentDataTab;
                _View.NewFeaturesCheckBoxText = settingCommand.NewFeaturesCheckBoxText;
                _View.FieldVariableSettingsGroupBoxText = settingCommand.FieldVariableSettingsGroupBoxText;
                _View.FieldVariableNameRangeLabel = settingCommand.FieldVariableNameRangeLabel;
                _View.AssignedModelInputLabel = settingCommand.AssignedModelInputLabel;
                _View.UnitLabel = settingCommand.UnitLabel;
                _View.FieldInstructionsGroupBoxText = settingCommand.FieldInstructionsGroupBoxText;
                _View.CellSelectionLabel = settingCommand.CellSelectionLabel;
                _View.AssignModelInputSelectionLabel = settingCommand.AssignModelInputSelectionLabel;
                _View.ModelInputComboBox = settingCommand.ModelInputComboBox;
                _View.ModelInputComboBoxSelected = settingCommand.ModelInputComboBoxSelected;
                _View.FieldVariableNameRangeTextBox = settingCommand.FieldVariableNameRangeTextBox;
                _View.UnitTextBox = settingCommand.UnitTextBox;
                // Shows the unit of the first model input in brackets. For example, a first entry
                // with unit "K" gives "[K]". A null or empty list gives an empty label.
                _View.ModelInputUnitLabel = settingCommand.ModelInputData != null && settingCommand.ModelInputData.Count > 0 ? string.Format("[{0}]", settingCommand.ModelInputData[0].Unit) : string.Empty;
                
                _View.MaterialPropertiesTab = settingCommand.MaterialPropertiesTab;
                _View.DataRangeGroupBoxText = settingCommand.DataRangeGroupBoxText;
                _View.MaterialNamesRangeLabel = settingCommand.MaterialNamesRangeLabel;
                _View.PropertyNamesLabel = settingCommand.PropertyNamesLabel;
                _View.MaterialPropertyGroupBoxText = settingCommand.MaterialPropertyGroupBoxText;
                // The assign button's caption comes from the command's UpdateButton text.
                _View.AssignButtonText = settingCommand.UpdateButton;

                _View.ValidPropertiesLabel = settingCommand.ValidPropertiesLabel;
                _View.MaterialPropertiesUnitLabel = settingCommand.MaterialPropertiesUnitLabel;
                _View.PropertyInstructionsGroupBoxText = settingCommand.PropertyInstructionsGroupBoxText;
                _View.MaterialNameRangeSelectionText = settingCommand.MaterialNameRangeSelectionText;
                _View.PropertyNameRangeSelectionText = settingCommand.PropertyNameRangeSelectionText;
                _View.MaterialNamesRangeTextBox = settingCommand.MaterialNamesRangeTextBox;
                _View.PropertyNamesRangeTextBox = settingCommand.PropertyNamesRangeTextBox;
                _View.NamesLabel = settingCommand.NamesLabel;
                _View.UnitInputTextBox = settingCommand.UnitInputTextBox;

                // The grid is replaced only when the command has rows. Otherwise the view keeps
                // whatever grid it already had, and column visibility is left as it is.
                if (settingCommand.MaterialPropertySettingsDataGrid != null && settingCommand.MaterialPropertySettingsDataGrid.Length > 0)
                {
                    _View.MaterialPropertySettingsDataGrid = settingCommand.MaterialPropertySettingsDataGrid;
                    // Column visibility has to be set again after the grid is assigned, because
                    // the PropertyGroup and Constant rules apply to the columns of the new grid.
                    SetDataGridVisibleState();
                }

                _View.Title = settingCommand.Title;
                _View.FormIcon = settingCommand.FormIcon;

                _View.OkButtonText = settingCommand.OkButton;
                _View.CancelButtonText = settingCommand.CancelButton;

                _View.GlobalInstructionsGroupBoxText = settingCommand.GlobalInstructionsGroupBoxText;
                _View.GlobalFieldDependentDataLabel = settingCommand.GlobalFieldDependentDataLabel;
                _View.GlobalMaterialPropertiesLabel = settingCommand.GlobalMaterialPropertiesLabel;

                _View.MaterialPropertyUnitsTreeEnabled = settingCommand.TreeViewEnabled;
                
                // Old nodes are cleared first so that calling Bind again does not duplicate the
                // tree. BeginUpdate and EndUpdate suspend repainting while the nodes are added and
                // sorted.
                _View.MaterialsDataTree.Nodes.Clear();
                _View.MaterialsDataTree.BeginUpdate();
                
                _View.MaterialsDataTree.Nodes.AddRange(settingCommand.MaterialUnitsProperties);
                _View.MaterialsDataTree.Sort();
                _View.MaterialsDataTree.EndUpdate();

                // Runs after all range text boxes are set, because the images are derived from the
                // view's text values. The enabled state is applied last, from the check box value
                // copied above.
                SetInstructionsImage();
                SetInstructionsEnabledState();
            }
            catch (Exception exception)
            {
                // Errors are only logged, so a failed Bind shows an incomplete dialog instead of
                // throwing to the caller.
                Debug.WriteLine(exception);
            }
        }

        /// <summary>
        /// Set column visible state for the MaterialPropertySettingsDataGrid
        /// </summary>
        private void SetDataGridVisibleState()
        {
            // Visibility rules: PropertyGroup is always hidden, Constant follows the new-features
            // check box, and every other column is shown.
            foreach (DataGridViewColumn column in _View.MaterialPropertySettingsDataGridColumns)
            {
                if (column.Name == "PropertyGroup") // hide the PropertyGroup column
                {
                    column.Visible = false;
                }
                else if (column.Name == "Constant") // show the column if field-dependent
                {
                    column.Visible = _View.NewFeaturesCheckBox;
                }
                else
                {
                    column.Visible = true;
                }
            }
        }

        /// <summary>
        /// Set MaterialPropertySettings TabPage controls enabled state
        /// </summary>
        private void SetInstructionsEnabledState()
        {
            // A chained assignment. Every field-dependent control, including the global
            // field-dependent label, takes the check box value, so checking the box enables them
            // all and unchecking disables them all.
            _View.FieldVariableSettingsGroupBoxEnabled = _View.FieldVariableNameRangeLabelEnabled = _View.UnitLabelEnabled = _View.AssignedModelInputLabelEnabled =
                _View.FieldVariableNameRangeTextBoxEnabled = _View.UnitTextBoxEnabled = _View.FieldRangeButtonEnabled = _View.ModelInputUnitLabelEnabled = _View.ModelInputDataEnabled =
                _View.CellSelectionLabelEnabled = _View.AssignModelInputSelectionLabelEnabled = _View.GlobalFieldDependentDataLabelEnabled = _View.NewFeaturesCheckBox;
        }

        /// <summary>
        /// Set instructions images using defined state 
        /// </summary>
        private void SetInstructionsImage()
        {
            // Each indicator is chosen from two images supplied by the command, one for "defined"
            // and one for "undefined". These tests decide which image each label gets.
            MaterialSetting settingCommand = _Command as MaterialSetting;

            // A range counts as defined as soon as the view text is non-empty. Validity is not
            // re-checked here.
            bool variableNameRangeDefined = !string.IsNullOrEmpty(_View.FieldVariableNameRangeTextBox);
            bool unitRangeDefined = !string.IsNullOrEmpty(_View.UnitTextBox);
            bool materialNamesRangeDefined = !string.IsNullOrEmpty(_View.MaterialNamesRangeTextBox);
            bool propNamesRangeDefined = !string.IsNullOrEmpty(_View.PropertyNamesRangeTextBox);
            // Properties count as assigned only when the grid has at least one row and the command
            // reports no unassigned property. An empty or null grid counts as not assigned.
            bool propertiesAssigned = settingCommand.MaterialPropertySettingsDataGrid != null &&
                                      settingCommand.MaterialPropertySettingsDataGrid.Length > 0 &&
                                      !settingCommand.HasUnAssignedMaterialProperties(settingCommand.MaterialPropertySettingsDataGrid);

            _View.CellSelectionLabelImage = variableNameRangeDefined
                ? settingCommand.MaterialDefinedImage
                : settingCommand.MaterialUndefinedImage;

            _View.AssignModelInputSelectionLabelImage = unitRangeDefined
                ? settingCommand.MaterialDefinedImage
                : settingCommand.MaterialUndefinedImage;
            
            _View.MaterialNameRangeSelectionImage = materialNamesRangeDefined
                ? settingCommand.MaterialDefinedImage
                : settingCommand.MaterialUndefinedImage;

            _View.PropertyNameRangeSelectionImage = propNamesRangeDefined
                ? settingCommand.MaterialDefinedImage
                : settingCommand.MaterialUndefinedImage;
            
            _View.MaterialPropertySettingsAssignValidLabelImage = propertiesAssigned
                ? settingCommand.MaterialDefinedImage
                : settingCommand.MaterialUndefinedImage;

            // The global field-dependent indicator needs both the variable name range and the
            // unit. For example, a filled name range with an empty unit box shows the undefined
            // image.
            _View.GlobalFieldDependentDataLabelImage = variableNameRangeDefined && unitRangeDefined
                ? settingCommand.MaterialDefinedImage
                : settingCommand.MaterialUndefinedImage;

            // The global material indicator needs all three conditions. Filled names and property
            // ranges with one unassigned grid row still show the undefined image.
            _View.GlobalMaterialPropertiesLabelImage = materialNamesRangeDefined && propNamesRangeDefined && propertiesAssigned
                ? settingCommand.MaterialDefinedImage
                : settingCommand.MaterialUndefinedImage;
        }

        /// <summary>
        /// MaterialsDialogForm NamesRangeButton Click Method
        /// </summary>
        public void OnNamesRangeButtonClick()
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;

            // The command works on its own copy of the text. The view text is pushed in first, and
            // the value that UpdateNamesRange leaves is copied back to the view.
            settingCommand.MaterialNamesRangeTextBox = _View.MaterialNamesRangeTextBox;
            settingCommand.UpdateNamesRange();
           
            _View.MaterialNamesRangeTextBox = settingCommand.MaterialNamesRangeTextBox;
        }

        /// <summary>
        /// MaterialsDialogForm PropRangeButton Click Method
        /// </summary>
        public void OnPropRangeButtonClick()
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;

            // The same round trip as the names range button, but for the property names range and
            // UpdatePropRange.
            settingCommand.PropertyNamesRangeTextBox = _View.PropertyNamesRangeTextBox;
            settingCommand.UpdatePropRange();
           
            _View.PropertyNamesRangeTextBox = settingCommand.PropertyNamesRangeTextBox;
        }
        
        /// <summary>
        /// MaterialsDialogForm OkButton Click Method
        /// </summary>
        public void OnOkClick()
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;

            // On OK, only the two range texts and the check box state are pushed before the
            // command writes its property comments.
            settingCommand.MaterialNamesRangeTextBox = _View.MaterialNamesRangeTextBox;
            settingCommand.PropertyNamesRangeTextBox = _View.PropertyNamesRangeTextBox;
            settingCommand.NewFeaturesCheckBox = _View.NewFeaturesCheckBox;
            settingCommand.AddOrUpdateMaterialPropertyComments();
        }

        /// <summary>
        /// MaterialsDialogForm MaterialPropertySettingsGridView AfterSelected Method
        /// </summary>
        public void OnTreeAfterSelect()
        {
            // Acts only when the selected grid row index is inside the grid and that row has no
            // unit yet. Rows that already have a unit keep their text box value when the tree
            // selection changes.
            if (_View.MaterialPropertySettingsDataGridSelectedIndex > -1 &&
                _View.MaterialPropertySettingsDataGridSelectedIndex < _View.MaterialPropertySettingsDataGrid.Length &&
                string.IsNullOrEmpty(_View.MaterialPropertySettingsDataGrid[_View.MaterialPropertySettingsDataGridSelectedIndex].Unit)) // unit not yet assigned
            {
                MaterialSetting settingCommand = _Command as MaterialSetting;

                // The unit is looked up by the selected node's text. If MaterialLookup has an
                // entry for that text, its Unit is used; otherwise the node text itself becomes
                // the unit input.
                settingCommand.MaterialUnitsPropertySelectedNode = _View.MaterialUnitsPropertySelectedNode;

                // update units
                settingCommand.UnitInputTextBox = settingCommand.MaterialLookup.ContainsKey(_View.MaterialUnitsPropertySelectedNode.Text) ?
                    settingCommand.MaterialLookup[_View.MaterialUnitsPropertySelectedNode.Text].Unit :
                    _View.MaterialUnitsPropertySelectedNode.Text;

                _View.UnitInputTextBox = settingCommand.UnitInputTextBox;
            }
        }

        /// <summary>
        /// MaterialsDialogForm MaterialUnitsListTreeView Selection
        /// </summary>
        public void OnAssignButtonClick()
        {
            // Pushes the selected tree node, the grid row, the unit text and the check box state
            // before AssignToProperty. The images are then redrawn because the assignment can
            // change whether all properties are assigned.
            MaterialSetting settingCommand = _Command as MaterialSetting;

            settingCommand.MaterialUnitsPropertySelectedNode = _View.MaterialUnitsPropertySelectedNode;
            settingCommand.MaterialPropertySettingsDataGridSelectedIndex = _View.MaterialPropertySettingsDataGridSelectedIndex;
            settingCommand.UnitInputTextBox = _View.UnitInputTextBox;
            settingCommand.NewFeaturesCheckBox = _View.NewFeaturesCheckBox;
            settingCommand.AssignToProperty();
            
            SetInstructionsImage();
        }

        /// <summary>
        /// MaterialsDialogForm MaterialNamesRangeTextBox TextChanged Method
        /// </summary>
        public void OnNamesRangeTextChanged()
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;

            // Only a range the command accepts as valid is stored and used to reload material
            // names. The image refresh runs either way and reads the view text.
            if (settingCommand.IsValidRange(_View.MaterialNamesRangeTextBox))
            {
                settingCommand.MaterialNamesRangeTextBox = _View.MaterialNamesRangeTextBox;
                settingCommand.UpdateMaterialNames(settingCommand.MaterialNamesRangeTextBox);
            }

            SetInstructionsImage();
        }

        /// <summary>
        /// MaterialsDialogForm PropertyNamesRangeTextBox TextChanged Method
        /// </summary>
        public void OnPropertiesRangeTextChanged()
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;

            // A valid property range reloads the grid rows from the command and reapplies column
            // visibility to the new grid.
            if (settingCommand.IsValidRange(_View.PropertyNamesRangeTextBox))
            {
                settingCommand.PropertyNamesRangeTextBox = _View.PropertyNamesRangeTextBox;
                settingCommand.UpdatePropertiesRange(_View.PropertyNamesRangeTextBox);
                _View.MaterialPropertySettingsDataGrid = settingCommand.MaterialPropertySettingsDataGrid;

                SetDataGridVisibleState();

                // The units tree is enabled only while the property range is valid, so units
                // cannot be picked for a grid built from an invalid range.
                _View.MaterialsDataTree.Enabled = true;
            }
            else
            {
                _View.MaterialsDataTree.Enabled = false;
            }
            
            SetInstructionsImage();
        }

        /// <summary>
        /// MaterialsDialogForm ModelInputComboBox TextChanged Method
        /// </summary>
        public void OnModelInputComboBoxSelectedIndexChanged()
        {
            // An index of -1 means nothing is selected, and OnInputUnitTextBoxValidating sets it
            // on purpose. Returning here avoids indexing ModelInputData with -1.
            if (_View.ModelInputComboBoxSelected == -1)
            {
                return;
            }
            
            MaterialSetting settingCommand = _Command as MaterialSetting;
            settingCommand.ModelInputComboBoxSelected = _View.ModelInputComboBoxSelected;
            // The combo box index is used directly as an index into ModelInputData, so the items
            // must be in the same order as that list.
            settingCommand.UnitTextBox = settingCommand.ModelInputData[settingCommand.ModelInputComboBoxSelected].Unit;
            _View.ModelInputUnitLabel = string.Format("[{0}]", settingCommand.UnitTextBox);
            _View.UnitTextBox = settingCommand.UnitTextBox;

            SetInstructionsImage();
        }

        /// <summary>
        /// MaterialsDialogForm UnitTextBox Validating Method
        /// </summary>
        public void OnInputUnitTextBoxValidating()
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;

            settingCommand.UnitTextBox = _View.UnitTextBox;
            // The selection is cleared first. If the typed unit matches no model input, the combo
            // box stays unselected.
            settingCommand.ModelInputComboBoxSelected = -1;
            _View.ModelInputComboBoxSelected = -1;

            // Matching ignores case. For example, typing "kg" when the list has "KG" at index 2
            // selects index 2 and changes the command's unit to "KG". The label below then shows
            // "[KG]".
            ModelInputData modelInputData = settingCommand.ModelInputData.Where(x => x.Unit.ToUpperInvariant() == settingCommand.UnitTextBox.ToUpperInvariant()).FirstOrDefault();
            if (modelInputData != null)
            {
                int index = settingCommand.ModelInputData.IndexOf(modelInputData);
                settingCommand.ModelInputComboBoxSelected = index;
                _View.ModelInputComboBoxSelected = settingCommand.ModelInputComboBoxSelected;
                settingCommand.UnitTextBox = settingCommand.ModelInputData[settingCommand.ModelInputComboBoxSelected].Unit;
            }

            _View.ModelInputUnitLabel = string.Format("[{0}]", settingCommand.UnitTextBox);
            SetInstructionsImage();
        }

        /// <summary>
        /// MaterialsDialogForm UnitInputTextBox TextChanged Method
        /// </summary>
        public void OnUnitTextBoxTextChanged()
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;

            // Copies the unit input into the command and shows it in brackets in the model input
            // unit label.
            settingCommand.UnitInputTextBox = _View.UnitInputTextBox;

            // set unit label for ModelInputUnitLabel
            _View.ModelInputUnitLabel = string.Format("[{0}]", settingCommand.UnitInputTextBox);
            SetInstructionsImage();
        }

        /// <summary>
        /// MaterialsDialogForm MaterialPropertySettingsGrid RowEnter Method
        /// </summary>
        public void OnPropsDataGridViewRowEnter(int rowIndex)
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;

            // A negative row index (no row) is ignored.
            if (rowIndex > -1) // right grid view row selected
            {
                string groupProp = _View.MaterialPropertySettingsDataGrid[rowIndex].PropertyGroup;
                string type = _View.MaterialPropertySettingsDataGrid[rowIndex].Type;

                // The grid row's property group and type give the key of the matching tree node.
                // An empty key or no matching node leaves the tree and the unit box unchanged.
                string syncKey = settingCommand.GetMaterialKey(groupProp, type);
                if (!string.IsNullOrEmpty(syncKey))
                {
                    // The search includes all child levels and matches node names against the key.
                    // Only the first match is selected.
                    TreeNode[] nodes = _View.MaterialsDataTree.Nodes.Find(syncKey, true);
                    if (nodes.Length == 0)
                    {
                        return;
                    }

                    _View.MaterialsDataTree.SelectedNode = nodes[0];
                    _View.MaterialsDataTree.Select();
                    // The row's current unit is shown in the unit input box, so the box reflects
                    // the row that was just entered.
                    _View.UnitInputTextBox = _View.MaterialPropertySettingsDataGrid[rowIndex].Unit;
                }
            }
        }

        /// <summary>
        /// MaterialsDialogForm NewFeatures CheckBox Method
        /// </summary>
        public void OnNewFeaturesCheckBoxCheckChanged()
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;
            // After the check box value is pushed, the enabled state and the Constant column
            // visibility are both recomputed from the view's check box value.
            settingCommand.NewFeaturesCheckBox = _View.NewFeaturesCheckBox;
            SetInstructionsEnabledState();
            SetDataGridVisibleState();
        }

        /// <summary>
        /// MaterialsDialogForm FieldRange Button Method
        /// </summary>
        public void OnFieldRangeButtonClick()
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;

            // The same round trip as the other range buttons, but for the field variable name
            // range and UpdateFieldRange.
            settingCommand.FieldVariableNameRangeTextBox = _View.FieldVariableNameRangeTextBox;
            settingCommand.UpdateFieldRange();

            _View.FieldVariableNameRangeTextBox = settingCommand.FieldVariableNameRangeTextBox;
        }

        /// <summary>
        /// MaterialsDialogForm VariableNameRangeTextBox TextChanged Method
        /// </summary>
        public void OnFieldVariableNameRangeTextChanged()
        {
            MaterialSetting settingCommand = _Command as MaterialSetting;

            // Only a valid range is stored in the command. The image refresh below still follows
            // the non-empty view text.
            if (settingCommand.IsValidRange(_View.FieldVariableNameRangeTextBox))
            {
                settingCommand.FieldVariableNameRangeTextBox = _View.FieldVariableNameRangeTextBox;
            }

            SetInstructionsImage();
        }
    }
}
