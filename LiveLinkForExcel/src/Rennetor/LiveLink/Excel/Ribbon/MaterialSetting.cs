/*
 * Runs the materials dialog over the active sheet. ReadData first loads the model properties into
 * a lookup and a module/group tree, and loads the model inputs into a list. ReadSheetSettings then
 * prefills the state from the sheet's existing link comments. The order matters because it looks
 * up a found model input in that list. MaterialsDialog is shown bound to this object: it reads the
 * texts and state properties and calls the Update methods, AssignToProperty and
 * AddOrUpdateMaterialPropertyComments. At the end of every run, the dialog service and the Excel
 * util are disposed and cleared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Rennetor.LiveLink.Excel.Ribbon.Properties;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// The material_settings command (missing from the sources; written from what
    /// MaterialDialogController binds): it marks the sheet's material data for material_new,
    /// material_append and material_batch. The materials dialog gives the range of the material
    /// names, the range of the property names and the model property each of these is, and, for
    /// field dependent data, the column of the model input; OK writes the link comments that
    /// MaterialUtil reads ("RENNETOR Name", "RENNETOR Property", "RENNETOR Modelinput"). The
    /// model properties and model inputs offered are read from props.txt and modelinputs.txt
    /// beside the add-in.
    /// </summary>
    public class MaterialSetting : ICommand
    {
        private readonly IRibbonServiceBuilder _Builder;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILocalisationResolver _Localisation;
        private readonly IConstants _Constants;
        private readonly IExcelActive _Active;
        private readonly IExcelRangeUtil _RangeUtil;
        private readonly IMaterialUtil _MaterialUtil;
        /// <summary>
        /// These two are not readonly because Execute disposes them and sets them to null when it
        /// finishes.
        /// </summary>
        private IExcelUtil _ExcelUtil;
        private IDialogService _Dialog;
        /// <summary>
        /// The open dialog, used by SelectRange as the owner of the range selection. It is null
        /// outside Execute.
        /// </summary>
        private Form _Form;

        public MaterialSetting(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService)
        {
            if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Localisation = _Builder.CreateLocalisationResolver();
            _Constants = _Builder.CreateConstants();
            _Active = _Builder.CreateExcelActive();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Dialog = _Builder.CreateDialogService();
            // MaterialUtil does the checking and writing of the name, property and model input
            // comments for AddOrUpdateMaterialPropertyComments.
            _MaterialUtil = new MaterialUtil(_Builder, _RennetorModelService, _Builder.Globals.LiveLinkRibbon);
        }

        #region Texts

        /// <summary>
        /// Every text is localised again on each read, not cached.
        /// </summary>
        public string Title { get { return _Localisation.LocalizeAndCapitalize("Material_settings", false); } }

        /// <summary>
        /// A new Icon is made from the resource bitmap on each read.
        /// </summary>
        public Icon FormIcon { get { return Icon.FromHandle(Resources.llexcel_dice.GetHicon()); } }

        public string OkButton { get { return _Localisation.Localize("OK"); } }

        public string CancelButton { get { return _Localisation.Localize("Cancel"); } }

        public string MaterialPropertiesTab { get { return _Localisation.Localize("Material_properties"); } }

        public string DataRangeGroupBoxText { get { return _Localisation.Localize("Data_range"); } }

        public string MaterialNamesRangeLabel { get { return _Localisation.Localize("Material_names"); } }

        public string PropertyNamesLabel { get { return _Localisation.Localize("Property_names"); } }

        public string MaterialPropertyGroupBoxText { get { return _Localisation.Localize("Material_property"); } }

        public string UpdateButton { get { return _Localisation.Localize("Assign"); } }

        public string ValidPropertiesLabel { get { return _Localisation.Localize("Valid_properties"); } }

        public string MaterialPropertiesUnitLabel { get { return _Localisation.Localize("Unit"); } }

        public string NamesLabel { get { return _Localisation.Localize("Names"); } }

        public string PropertyInstructionsGroupBoxText { get { return _Localisation.Localize("Instructions"); } }

        public string MaterialNameRangeSelectionText { get { return _Localisation.Localize("Select_the_range_of_the_material_names"); } }

        public string PropertyNameRangeSelectionText { get { return _Localisation.Localize("Select_the_range_of_the_property_names"); } }

        public string FieldDependentDataTab { get { return _Localisation.Localize("Field_dependent_data"); } }

        /// <summary>
        /// Uses the same localisation key as the field dependent data tab.
        /// </summary>
        public string NewFeaturesCheckBoxText { get { return _Localisation.Localize("Field_dependent_data"); } }

        public string FieldVariableSettingsGroupBoxText { get { return _Localisation.Localize("Model_input"); } }

        public string FieldVariableNameRangeLabel { get { return _Localisation.Localize("Field_variable_name"); } }

        public string AssignedModelInputLabel { get { return _Localisation.Localize("Model_input"); } }

        public string UnitLabel { get { return _Localisation.Localize("Unit"); } }

        public string FieldInstructionsGroupBoxText { get { return _Localisation.Localize("Instructions"); } }

        public string CellSelectionLabel { get { return _Localisation.Localize("Select_the_cell_of_the_field_variable_name"); } }

        public string AssignModelInputSelectionLabel { get { return _Localisation.Localize("Assign_a_model_input_and_its_unit"); } }

        public string GlobalInstructionsGroupBoxText { get { return _Localisation.Localize("Status"); } }

        public string GlobalFieldDependentDataLabel { get { return _Localisation.Localize("Field_dependent_data"); } }

        public string GlobalMaterialPropertiesLabel { get { return _Localisation.Localize("Material_properties"); } }

        public Image MaterialDefinedImage { get { return Resources.llexcel_material_defined; } }

        public Image MaterialUndefinedImage { get { return Resources.llexcel_material_undefined; } }

        #endregion

        #region State

        /// <summary>
        /// True means field dependent data. ReadSheetSettings sets it when the sheet holds a model
        /// input comment. It decides whether name comments carry the names range and whether a
        /// model input comment is written.
        /// </summary>
        public bool NewFeaturesCheckBox { get; set; }

        public string MaterialNamesRangeTextBox { get; set; }

        public string PropertyNamesRangeTextBox { get; set; }

        public string FieldVariableNameRangeTextBox { get; set; }

        /// <summary>The unit of the model input.</summary>
        public string UnitTextBox { get; set; }

        /// <summary>The unit given to the property being assigned.</summary>
        public string UnitInputTextBox { get; set; }

        /// <summary>
        /// Filled by ReadData. ModelInputComboBox lists the display names in the same order, so a
        /// combo index is an index into this list.
        /// </summary>
        public List<ModelInputData> ModelInputData { get; private set; }

        public string[] ModelInputComboBox { get { return ModelInputData.Select(m => m.DisplayName).ToArray(); } }

        /// <summary>
        /// ReadSheetSettings may leave this at -1 when the sheet's model input is not in the list;
        /// AddOrUpdateMaterialPropertyComments then writes no model input comment.
        /// </summary>
        public int ModelInputComboBoxSelected { get; set; }

        /// <summary>
        /// One row per property name cell, built by UpdatePropertiesRange. An empty Type marks a
        /// row with no model property assigned.
        /// </summary>
        public MaterialPropertySettings[] MaterialPropertySettingsDataGrid { get; set; }

        public int MaterialPropertySettingsDataGridSelectedIndex { get; set; }

        /// <summary>The model properties by the text of their tree node.</summary>
        public Dictionary<string, MaterialData> MaterialLookup { get; private set; }

        /// <summary>The model properties by module and group.</summary>
        public TreeNode[] MaterialUnitsProperties { get; private set; }

        public TreeNode MaterialUnitsPropertySelectedNode { get; set; }

        /// <summary>
        /// The property tree is usable only once the property names address resolves on the active
        /// sheet.
        /// </summary>
        public bool TreeViewEnabled { get { return IsValidRange(PropertyNamesRangeTextBox); } }

        #endregion

        public void Execute()
        {
            try
            {
                // Must run before ReadSheetSettings, which needs ModelInputData to find the
                // sheet's model input.
                ReadData();
                ReadSheetSettings();
                // The dialog is disposed when it closes, and _Form stays set while it is shown so
                // range selections can use it as owner.
                using (_Form = new MaterialsDialog(this))
                {
                    _Form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown here, including a missing data file, which
                // File.ReadAllLines throws on in ReadData.
                _Dialog.ShowErrorDialog(ex);
            }
            finally
            {
                _Form = null;
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }

                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }
        }

        /// <summary>The key of a property's tree node: its property group and API name.</summary>
        public string GetMaterialKey(string propertyGroup, string apiName)
        {
            // Example: group "def" and API name "rho" give "def.rho". An empty API name gives an
            // empty key.
            return string.IsNullOrEmpty(apiName) ? string.Empty : string.Format("{0}.{1}", propertyGroup, apiName);
        }

        public bool HasUnAssignedMaterialProperties(MaterialPropertySettings[] settings)
        {
            // An empty array gives false.
            return settings.Any(s => string.IsNullOrEmpty(s.Type));
        }

        /// <summary>True for the address of cells on the active sheet.</summary>
        public bool IsValidRange(string range)
        {
            // A blank address returns false without parsing; otherwise the address must resolve on
            // the active sheet.
            return !string.IsNullOrWhiteSpace(range) && _RangeUtil.String2Range(range, _Active.GetActiveSheet()) != null;
        }

        public void UpdateNamesRange()
        {
            // When the selection is cancelled, SelectRange returns the current address, so the
            // text is unchanged.
            MaterialNamesRangeTextBox = SelectRange(MaterialNameRangeSelectionText, MaterialNamesRangeTextBox);
        }

        public void UpdatePropRange()
        {
            PropertyNamesRangeTextBox = SelectRange(PropertyNameRangeSelectionText, PropertyNamesRangeTextBox);
            // The grid is rebuilt from the new cells and their comments, so assignments made in
            // the grid but not yet written by OK are dropped.
            UpdatePropertiesRange(PropertyNamesRangeTextBox);
        }

        public void UpdateFieldRange()
        {
            FieldVariableNameRangeTextBox = SelectRange(CellSelectionLabel, FieldVariableNameRangeTextBox);
        }

        /// <summary>The names range as Excel writes it.</summary>
        public void UpdateMaterialNames(string range)
        {
            MaterialNamesRangeTextBox = _RangeUtil.Range2String(_RangeUtil.String2Range(range, _Active.GetActiveSheet()));
        }

        /// <summary>
        /// One row a property name cell; a cell that was assigned before keeps what its comment
        /// says.
        /// </summary>
        public void UpdatePropertiesRange(string range)
        {
            // An address that does not resolve leaves the grid as it was.
            Range cells = _RangeUtil.String2Range(range, _Active.GetActiveSheet());
            if (cells == null)
            {
                return;
            }

            var rows = new List<MaterialPropertySettings>();
            foreach (Range cell in cells)
            {
                // The row starts unassigned (no Type) in group "def", with the cell's text as name
                // and its own address for writing back.
                var row = new MaterialPropertySettings { Name = _ExcelUtil.GetCell(cell), Range = _RangeUtil.Range2String(cell), PropertyGroup = "def" };
                string comment = _ExcelUtil.GetComment(cell);
                // Only a property link comment restores an assignment; cells with any other
                // comment, or none, stay unassigned.
                if (comment != null && comment.StartsWith("RENNETOR Property"))
                {
                    var dp = new DialogProperties(_Constants.MaterialPropertiesProperty2);
                    dp.SetFromString(comment);
                    row.Type = dp.GetString("apiname");
                    row.PropertyGroup = dp.GetString("propertygroup");
                    row.Unit = dp.GetString("unit");
                    // The constant flag is stored as 1 or 0 in the comment.
                    row.Constant = dp.GetInt("constant") == 1;
                }

                rows.Add(row);
            }

            MaterialPropertySettingsDataGrid = rows.ToArray();
        }

        /// <summary>The selected model property, with the unit given, to the selected property row.</summary>
        public void AssignToProperty()
        {
            MaterialData data;
            // The lookup is keyed by leaf node text, so selecting a module or group node finds
            // nothing and the method returns. An out-of-range row index also leaves everything
            // unchanged.
            if (MaterialUnitsPropertySelectedNode == null || !MaterialLookup.TryGetValue(MaterialUnitsPropertySelectedNode.Text, out data)
                || MaterialPropertySettingsDataGrid == null || MaterialPropertySettingsDataGridSelectedIndex < 0
                || MaterialPropertySettingsDataGridSelectedIndex >= MaterialPropertySettingsDataGrid.Length)
            {
                return;
            }

            MaterialPropertySettings row = MaterialPropertySettingsDataGrid[MaterialPropertySettingsDataGridSelectedIndex];
            row.Type = data.APIName;
            row.PropertyGroup = data.PropertyGroup;
            // A blank unit input falls back to the property's own unit from the data file.
            row.Unit = string.IsNullOrWhiteSpace(UnitInputTextBox) ? data.Unit : UnitInputTextBox;
        }

        /// <summary>
        /// Replaces the sheet's material comments with those of the settings: each material name
        /// cell, each assigned property cell and, for field dependent data, the model input cell.
        /// </summary>
        public void AddOrUpdateMaterialPropertyComments()
        {
            Worksheet sheet = _Active.GetOrAddActiveSheet();
            Range names = _RangeUtil.String2Range(MaterialNamesRangeTextBox ?? "", sheet);
            Range properties = _RangeUtil.String2Range(PropertyNamesRangeTextBox ?? "", sheet);
            // Nothing is deleted or written unless both ranges resolve and pass MaterialUtil's
            // checks, so a rejected input keeps the sheet's old comments.
            if (names == null || properties == null || !_MaterialUtil.CheckNames(names) || !_MaterialUtil.CheckProps(properties))
            {
                return;
            }

            // Only the three material comment kinds are collected, and they are collected before
            // any new comment is written, so the deletion cannot remove the new ones. Other link
            // comments on the sheet stay.
            var old = _ExcelUtil.GetLinkCells(sheet).Where(r => new[] { "RENNETOR Name", "RENNETOR Property", "RENNETOR Modelinput" }
                .Any(kind => _ExcelUtil.GetComment(r).StartsWith(kind))).Select(r => r.Comment).ToList();
            _ExcelUtil.DeleteComments(old);

            foreach (Range cell in names)
            {
                // Field dependent data names one material: its name is read from the cells named.
                _MaterialUtil.SetCommentName(cell, _ExcelUtil.GetCell(cell), NewFeaturesCheckBox ? _RangeUtil.Range2String(names) : string.Empty);
            }

            // With no grid, no property comments are written. Rows without a Type are skipped, so
            // their cells end up with no comment after the old ones are deleted.
            foreach (MaterialPropertySettings row in MaterialPropertySettingsDataGrid ?? new MaterialPropertySettings[0])
            {
                if (string.IsNullOrEmpty(row.Type))
                {
                    continue;
                }

                var dp = new DialogProperties(_Constants.MaterialPropertiesProperty2);
                dp.Set("apiname", row.Type);
                dp.Set("propertygroup", row.PropertyGroup);
                dp.Set("unit", row.Unit ?? string.Empty);
                dp.Set("constant", row.Constant ? 1 : 0);
                // row.Range is the single cell address saved by UpdatePropertiesRange, so the
                // comment goes back to the same cell.
                _MaterialUtil.SetCommentProp(sheet.Range[row.Range], row.Name, dp);
            }

            Range input = _RangeUtil.String2Range(FieldVariableNameRangeTextBox ?? "", sheet);
            // The model input comment needs field dependent data on, a resolvable cell and an
            // index inside ModelInputData; otherwise none is written and the old one stays
            // deleted.
            if (NewFeaturesCheckBox && input != null && ModelInputComboBoxSelected >= 0 && ModelInputComboBoxSelected < ModelInputData.Count)
            {
                ModelInputData data = ModelInputData[ModelInputComboBoxSelected];
                var dp = new DialogProperties(_Constants.MaterialPropertiesModelInput);
                dp.Set("modelinput", data.ModelInput);
                // A blank unit falls back to the model input's unit from the data file.
                dp.Set("unit", string.IsNullOrWhiteSpace(UnitTextBox) ? data.Unit : UnitTextBox);
                dp.Set("localproperty", data.LocalProperty);
                _MaterialUtil.SetCommentModelInput(input, _ExcelUtil.GetCell(input), dp);
            }
        }

        private string SelectRange(string prompt, string current)
        {
            Range range = _RangeUtil.DoSelect(Title, prompt, current ?? string.Empty, _Form);
            // A cancelled selection gives null, and the current address is kept.
            return range == null ? current : _RangeUtil.Range2String(range);
        }

        /// <summary>The model properties (props.txt) and model inputs (modelinputs.txt) beside the add-in.</summary>
        private void ReadData()
        {
            // Both data files are read from the folder of the executing assembly.
            string folder = _Builder.CreateRennetorPathResolver().GetCurrentAssemblyPath();
            MaterialLookup = new Dictionary<string, MaterialData>();
            var modules = new List<TreeNode>();
            // Each property record needs exactly 8 fields, and lines with any other count are
            // skipped.
            foreach (string[] fields in ReadRecords(Path.Combine(folder, _Constants.MaterialPropertiesDataFile), 8))
            {
                var data = new MaterialData(fields);
                // Example: property "Density" with name "rho" gives the node text "Density (rho)".
                // A repeated text keeps the later record in the lookup, but both nodes appear in
                // the tree.
                string text = string.Format("{0} ({1})", data.Property, data.Name);
                MaterialLookup[text] = data;
                // Modules and groups appear in the order of their first record in the file.
                TreeNode module = modules.FirstOrDefault(m => m.Text == data.Module);
                if (module == null)
                {
                    modules.Add(module = new TreeNode(data.Module));
                }

                TreeNode group = module.Nodes.Cast<TreeNode>().FirstOrDefault(g => g.Text == data.Group) ?? module.Nodes.Add(data.Group);
                // The node's key is GetMaterialKey of the record, and its text is the lookup key
                // used by AssignToProperty.
                group.Nodes.Add(GetMaterialKey(data.PropertyGroup, data.APIName), text);
            }

            MaterialUnitsProperties = modules.ToArray();
            // Each model input record needs exactly 7 fields, mapped in file order. The list order
            // is the combo order.
            ModelInputData = ReadRecords(Path.Combine(folder, _Constants.ModelInputsFile), 7).Select(f => new ModelInputData
            {
                ModelInput = f[0], NameOrVariable = f[1], Unit = f[2], ApiName = f[3], Argument = f[4], LocalProperty = f[5], DisplayName = f[6]
            }).ToList();
        }

        /// <summary>The records of a data file: one a line, fields separated by ';', '#' starting a comment line.</summary>
        private static IEnumerable<string[]> ReadRecords(string file, int fields)
        {
            // '#' marks a comment only as the first character of the line. ToList reads the file
            // at once, so a missing file throws here.
            return File.ReadAllLines(file).Where(l => l.Trim().Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(';').Select(f => f.Trim()).ToArray()).Where(f => f.Length == fields).ToList();
        }

        /// <summary>The settings the sheet's material comments hold, if any.</summary>
        private void ReadSheetSettings()
        {
            // Both start as null and grow as unions of every cell with that comment kind, so
            // scattered cells end up as one address.
            Range names = null, properties = null;
            foreach (Range cell in _ExcelUtil.GetLinkCells(_Active.GetOrAddActiveSheet()))
            {
                string comment = _ExcelUtil.GetComment(cell);
                if (comment.StartsWith("RENNETOR Name"))
                {
                    names = _RangeUtil.Union(names, cell);
                }
                else if (comment.StartsWith("RENNETOR Property"))
                {
                    properties = _RangeUtil.Union(properties, cell);
                }
                else if (comment.StartsWith("RENNETOR Modelinput"))
                {
                    var dp = new DialogProperties(_Constants.MaterialPropertiesModelInput);
                    dp.SetFromString(comment);
                    // A model input comment switches field dependent data on and restores its
                    // cell, unit and list index.
                    NewFeaturesCheckBox = true;
                    FieldVariableNameRangeTextBox = _RangeUtil.Range2String(cell);
                    UnitTextBox = dp.GetString("unit");
                    // FindIndex gives -1 when no model input matches the stored one.
                    ModelInputComboBoxSelected = ModelInputData.FindIndex(m => m.ModelInput == dp.GetString("modelinput"));
                }
            }

            MaterialNamesRangeTextBox = _RangeUtil.Range2String(names);
            PropertyNamesRangeTextBox = _RangeUtil.Range2String(properties);
            // Rebuilds the grid from the property cells, restoring each assignment from its
            // comment.
            UpdatePropertiesRange(PropertyNamesRangeTextBox);
        }
    }
}
