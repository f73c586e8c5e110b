/*
 * Turns worksheet cells tagged by comments into materials of a RENNETOR model and saves that model
 * as an .mph file. ReadSheetData scans the active sheet's link cells for comments starting with
 * "RENNETOR Name", "RENNETOR Modelinput" and "RENNETOR Property", and stores the rows, columns and
 * parsed properties in fields. ExportData reads those fields and, depending on whether a model
 * input column was found, writes constant values for each name row or interpolation functions for
 * one material. Create and CreateBatch build or load the model held in _RennetorModelService, call
 * ExportData and save, so ReadSheetData must run before them. The remaining methods write the
 * tagging comments, validate selected ranges and dispose the services taken from the builder.
 */
namespace ExcelAddIn1 
{
    using System.Windows.Forms;
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Text.RegularExpressions;
    using VelteLix;
    using RallaVik;
    using Microsoft.Office.Interop.Excel;


    /// <summary>
    /// Holds the services made by the builder in the constructor, plus the sheet layout found by
    /// ReadSheetData; every ReadSheetData call overwrites the layout fields.
    /// </summary>
    public sealed class MaterialUtil : IMaterialUtil, IDisposable {
    
        private readonly IConstants _Constants;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly ICommonServiceBuilder _Builder;
        private readonly LLutil.ILocalisationResolver _Localisation;
        private IExcelUtil _ExcelUtil = null;
        private readonly IExcelActive _Active;
        private readonly IExcelRangeUtil _RangeUtil;
        private IDialogService _Dialog = null;
        private IRennetorDiagnostics _Rennetor = null;
        private IRennetorServerService _RennetorServer = null;
        private readonly IModelUtil _ModelUtil;
        private IRennetorModelService _RennetorModelService = null;
        /// <summary>
        /// True when ReadSheetData found a model input column; ExportData uses it to choose field
        /// export over constant export.
        /// </summary>
        private bool hasfielddata;
        /// <summary>
        /// Rows of every name-tagged cell; the export methods read them all in namecolnum, which is
        /// the column of the last name cell found.
        /// </summary>
        private IList<int> namerownums;
        private int namecolnum = -1;
        /// <summary>
        /// Columns of the non-constant property cells; proprownum keeps only the row of the last
        /// such cell.
        /// </summary>
        private IList<int> propcolnums;
        private int proprownum = -1;
        /// <summary>
        /// Column whose values become the first column of every interpolation table in
        /// ExportFieldData; -1 when no model input cell exists.
        /// </summary>
        private int curvecolnum;
        private IList<int> curverownums;
        /// <summary>
        /// Reset to 1 by each export method; ExportFieldData appends it to a material name that is
        /// already in use.
        /// </summary>
        private int matnum;
        /// <summary>
        /// Save path used by CreateBatch, set through SetMaterialFilename; Create uses its own
        /// local variable of the same name instead.
        /// </summary>
        private string filename;
        /// <summary>
        /// Parsed from the last Modelinput comment; ExportFieldData reads its modelinput, unit and
        /// localproperty entries.
        /// </summary>
        private IDialogProperties dpCurve;
        private IDialogProperties dpName;
        /// <summary>
        /// One entry per property-tagged cell, each with its cell address added under "range";
        /// ReadSheetData refills it and both export methods read it.
        /// </summary>
        public IList<IDialogProperties> Properties { get; set; }
        /// <summary>
        /// The model service may be null here; Create and CreateBatch replace it, and the export
        /// methods show an error while it is still null.
        /// </summary>
        public MaterialUtil(ICommonServiceBuilder commonServiceBuilder , IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon) {
            if (commonServiceBuilder == null) {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (ribbon == null) {
                throw new ArgumentNullException("ribbon");
            }
            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
            _RennetorServer = _Builder.CreateRennetorServerService();
            _ModelUtil = _Builder.CreateModelUtility();
            _Constants = _Builder.CreateConstants();
            _Active = _Builder.CreateExcelActive();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
            hasfielddata = false;
        }


        /// <summary>
        /// hasfielddata is cleared first so a failed read cannot leave field mode set from an
        /// earlier sheet; Create runs only if the sheet data was valid.
        /// </summary>
        public void MaterialCreate(bool append) {
            hasfielddata = false;
            bool ok = ReadSheetData();
            if (ok) {
                CheckRennetor();
                Create(append);
            }
        }


        /// <summary>
        /// Reads the active sheet's layout once, then asks for the save path before CreateBatch
        /// opens the data workbooks.
        /// </summary>
        public void MaterialMultiCreate(string[] datafilenames) {
            hasfielddata = false;
            ReadSheetData();
            CheckRennetor();
            // The batch saves to the path the user chooses here. CreateBatch reads it from the field.
            string extfilt = String.Format("{0} (*.mph)|*.mph", _Localisation.Localize("RENNETOR_Multiphysics_model_file"));
            string title = _Localisation.LocalizeAndCapitalize("Save_material_model", false);
            _Dialog.ShowSaveFileDialog(title, extfilt);
            _Dialog.SaveFileDialog.InitialDirectory = GetMaterialFilesPath();
            if (_Dialog.SaveFileDialog.ShowDialog() != DialogResult.OK) {
                return;
            }
            SetMaterialFilename(_Dialog.SaveFileDialog.FileName);
            CreateBatch(datafilenames);
        }


        public void SetMaterialFilename(string filename) {
            this.filename = filename;
        }


        /// <summary>
        /// Makes three passes over the link cells, one per comment kind, and returns false with an
        /// error dialog when no name or no property is tagged, or when a constant cell holds no
        /// number.
        /// </summary>
        public bool ReadSheetData() {
            Worksheet sheet = _Active.GetOrAddActiveSheet();
            Range[] links = _ExcelUtil.GetLinkCells(sheet);
            namecolnum = -1;
            namerownums = new List<int>();
            // name column
            foreach (Range r in links) {
                string cmt = _ExcelUtil.GetComment(r);
                if (cmt.StartsWith("RENNETOR Name")) {
                    namecolnum = r.Column;
                    // Signal an error if multiple names in a cell
                    // In this case there will be an exception.
                    _RangeUtil.Range2String(r);
                    namerownums.Add(r.Row);
                    dpName = new DialogProperties(_Constants.MaterialPropertiesName);
                    dpName.SetFromString(cmt);
                }
            }
            Debug.WriteLine("colnum: {0}", namecolnum);
            // namecolnum is still -1 only when no comment started with "RENNETOR Name".
            if (namecolnum == -1) {
                _Dialog.ShowErrorDialog(_Localisation.LocalizeError("There_are_no_names_defined_in_the_worksheet"));
                return false;
            }
            // modelinput columns
            curvecolnum = -1;
            curverownums = new List<int>();
            foreach (Range r in links) {
                string cmt = _ExcelUtil.GetComment(r);
                if (cmt.StartsWith("RENNETOR Modelinput")) {
                    curvecolnum = r.Column;
                    curverownums.Add(r.Row);
                    dpCurve = new DialogProperties(_Constants.MaterialPropertiesModelInput);
                    dpCurve.SetFromString(cmt);
                }
            }
            Debug.WriteLine("curvecolnum: {0}", curvecolnum);
            // Excel column numbers start at 1, so a positive value means a model input cell was
            // found.
            hasfielddata = curvecolnum > 0;
            // property columns
            Properties = new List<IDialogProperties>();
            proprownum = -1;
            propcolnums = new List<int>();
            foreach (Range r in links) {
                string cmt = _ExcelUtil.GetComment(r);
                if (cmt.StartsWith("RENNETOR Property")) {
                    DialogProperties dp = new DialogProperties(_Constants.MaterialPropertiesProperty2);
                    dp.SetFromString(cmt);
                    // The address stored under "range" lets the export methods find this
                    // property's column or cell again through sheet.Range.
                    dp.SetUnchecked("range", _RangeUtil.Range2String(r));
                    Properties.Add(dp);
                    // Only properties whose "constant" entry is 0 are stored as per-row columns;
                    // constant ones are read from their own cell during field export.
                    if (dp.GetInt("constant") == 0) {
                        proprownum = r.Row;
                        propcolnums.Add(r.Column);
                    }
                }
            }
            Debug.WriteLine("rownum: {0}", proprownum);
            if (Properties.Count == 0) {
                _Dialog.ShowErrorDialog(_Localisation.LocalizeError("There_are_no_property_names_defined_in_the_worksheet"));
                return false;
            }
            // In field mode the values are curves rather than single numbers, so the per-cell
            // number check below is skipped.
            if (curvecolnum != -1) {
                return true;
            }
            Range cell = null;
            try {
                // Checks every name row against every non-constant property column; names in rows
                // 2 and 3 with properties in columns B and C check B2, C2, B3 and C3.
                foreach (int row in namerownums) {
                    foreach (int col in propcolnums) {
                        cell = sheet.Cells[row, col];
                        _ExcelUtil.GetCellDouble(cell);
                    }
                }
                return true;
            } catch(Exception ex) {
                string range = _RangeUtil.Range2String(cell);
                _Dialog.ShowErrorDialog(_Localisation.LocalizeError("Invalid_data_in_cell").Replace("#", range));
                return false;
            }
        }


        /// <summary>
        /// Starts the server only when it is not running, and enables the ribbon's close controls
        /// after a successful start; returns false only when the start fails.
        /// </summary>
        public bool CheckRennetor() {
            if (! _Rennetor.IsServerRunning(_Ribbon, false)) {
                if (! _RennetorServer.StartRennetorServer()) {
                    return false;
                }
                _Ribbon.EnableCloseControls(true);
            }
            return true;

        }


        /// <summary>
        /// Relies on hasfielddata and the fields set by the latest ReadSheetData call.
        /// </summary>
        public void ExportData() {
            if (hasfielddata) {
                ExportFieldData();
            } else {
                ExportConstantData();
            }
        }


        /// <summary>
        /// Writes one material for each name row, taking that row's cell in each property's column.
        /// </summary>
        public void ExportConstantData() {
            if(_RennetorModelService == null) {
                _Dialog.ShowErrorDialog("internal error");
                return;
            }
            Worksheet sheet = _Active.GetOrAddActiveSheet();
            DialogProperties dp = new DialogProperties(_Constants.MaterialPropertiesName);
            matnum = 1;
            // The material name comes from the name cell's own comment; an empty "name" entry
            // falls back to its "comment" entry.
            foreach (int row in namerownums) {
                string cmt = _ExcelUtil.GetComment(sheet.Cells[row, namecolnum]);
                dp.SetFromString(cmt);
                string mname = dp.GetString("name");
                if (mname == "") {
                    mname = dp.GetString("comment");
                }
                // Check if this matname already exists
                String matnameexists = "";
                // Stops at the first material with the same display name; its tag is reused if the
                // user allows replacement.
                foreach (string tag in _RennetorModelService.Model.material().tags()) {
                    if (_RennetorModelService.Model.material(tag).name() == mname) {
                        matnameexists = tag;
                        break;
                    }
                }
                string matnodename;
                if (matnameexists != "") {
                    // Ask user if the old material should be replaced.
                    String msg = _Localisation.Localize("A_material_with_the_same_name_already_exists").Replace("#", mname);
                    _Dialog.ShowMessageBox(msg,"RENNETOR",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Any answer other than Yes skips this row entirely, so no material is written
                    // for it and matnum is not advanced.
                    if (_Dialog.MessageBoxDialogResult != DialogResult.Yes) {
                        continue;
                    }
                    matnodename = matnameexists;
                    _RennetorModelService.Model.material().remove(matnodename);
                } else {
                    // New materials get a tag starting with "mat" that differs from all tags in
                    // the model.
                    matnodename = _Rennetor.UniqueTag("mat", _RennetorModelService.Model.material().tags());
                }

                _RennetorModelService.Model.material().create(matnodename);
                _RennetorModelService.Model.material(matnodename).name(mname);

                // Tracks groups already created for this material so each is created once; "def"
                // is never created here and is written to directly.
                StringCollection groups = new StringCollection();
                foreach (DialogProperties d in Properties) {

                    string cellname = d.GetString("range");
                    Range range = sheet.Range[cellname];
                    int col = range.Column;
                    string cellvalue = _ExcelUtil.GetCell(sheet.Cells[row, col]);
                    // Invariant culture keeps the formatting of the value fixed; a cell "7850"
                    // with unit "kg/m^3" becomes "7850[kg/m^3]".
                    string value = String.Format(CultureInfo.InvariantCulture, "{0}[{1}]", cellvalue, d.GetString("unit"));
                    String pg = d.GetString("propertygroup");
                    if (pg != "def" && ! groups.Contains(pg)) {
                        groups.Add(pg);
                        _RennetorModelService.Model.material(matnodename).propertyGroup().create(pg, pg);
                    }
                    _RennetorModelService.Model.material(matnodename).propertyGroup(pg).set(d.GetString("apiname"), value);
                }
                matnum++;
            }
        }


        /// <summary>
        /// Builds a single material whose non-constant properties are interpolation functions of
        /// the model input column, and throws unless exactly one name cell exists.
        /// </summary>
        public void ExportFieldData() {
            if(_RennetorModelService == null) {
                _Dialog.ShowErrorDialog("internal error");
                return;
            }
            Worksheet sheet = _Active.GetOrAddActiveSheet();
            DialogProperties dp = new DialogProperties(_Constants.MaterialPropertiesName);
            matnum = 1;
            if (namerownums.Count != 1) {
                throw new Exception(_Localisation.LocalizeError("Exactly_one_cell_must_contain_the_material_name_when_defining_field_dependent_data"));
            }
            // The name cell is taken from the single tagged row in namecolnum.
            Range r = sheet.Cells[namerownums[0], namecolnum];
            string cmt = _ExcelUtil.GetComment(r);
            // The cell values are joined with spaces below and replace the comment's name; only
            // when they join to an empty string is the whole comment used.
            string[] valuestrs = _ExcelUtil.GetCells(r);
            dp.SetFromString(cmt);
            string mname = dp.GetString("name");

            // Override material name.
            mname = string.Join(" ", valuestrs);
            // Use comment if material name not given.
            if (mname == "") {
                mname = cmt;
            }
            // Check if the material name is already in use
            String matnameexists = "";
            // Unlike the constant export, this loop does not stop, so matnameexists ends as the
            // last matching tag.
            foreach (string tag in _RennetorModelService.Model.material().tags()) {
                if (_RennetorModelService.Model.material(tag).name() == mname) {
                    matnameexists = tag;
                }
            }

            string matnodename;
            if (matnameexists != "") {
                // Material name already exists in the server. Rename it.
                Debug.WriteLine("Conflicting material names. name={0}, tag={1}", mname, matnameexists);
                // A clashing name gets matnum appended, so "Steel" becomes "Steel1" since matnum
                // is 1 here; either way a new tag is created and the old material stays.
                mname = String.Format("{0}{1}", mname, matnum);
                matnodename = _RennetorModelService.Model.material().uniquetag("mat");
            } else {
                matnodename = _RennetorModelService.Model.material().uniquetag("mat");
            }
            _RennetorModelService.Model.material().create(matnodename);
            _RennetorModelService.Model.material(matnodename).name(mname);

            // Create the property group, if needed.
            StringCollection groups = new StringCollection();
            // The BH curve step further down runs only when the model input is exactly
            // "magneticfluxdensity".
            bool hasmagfluxdens = false;
            // The model input has to be magnetic flux density.
            if(dpCurve.GetString("modelinput") == "magneticfluxdensity") {
                hasmagfluxdens = true;
            }
            foreach (DialogProperties d in Properties) {
                string cellname = d.GetString("range");
                Range range = sheet.Range[cellname];
                string pg = d.GetString("propertygroup");
                if (pg != "def" && ! groups.Contains(pg)) {
                    groups.Add(pg);
                    _RennetorModelService.Model.material(matnodename).propertyGroup().create(pg, pg);
                }
                // Constant properties.
                if (d.GetBool("constant")) {
                    string value = "";
                    string sval = _ExcelUtil.GetCell(range).Trim();
                    if (! string.IsNullOrEmpty(sval)) {
                        value = String.Format(CultureInfo.InvariantCulture, "{0}[{1}]", sval, d.GetString("unit"));
                    }
                    if (! String.IsNullOrEmpty(value)) {
                        _RennetorModelService.Model.material(matnodename).propertyGroup(pg).set(d.GetString("apiname"), value);
                    }
                // Function properties.
                } else {
                    // Function tags must be unique inside the group, so uniquetag derives one from
                    // the property's api name plus "_int".
                    _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func().name("Functions");
                    // Set property must be unique so ad hoc tags are used.
                    string apiname = d.GetString("apiname");
                    string functag = _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func().uniquetag(String.Format("{0}_int", apiname));
                    _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func().create(functag, "Interpolation");
                    // No of rows that have data for this curve
                    int curver0 = _ExcelUtil.FindEmpty(range);
                    int curver1 = curver0 - 1;
                    string[][] data = new string[curver1][];
                    // Data starts in the row below the property cell; with the cell in row 3 and
                    // four table rows, rows 4 to 7 are read.
                    int curvec0 = range.Row + 1;
                    int curvec1 = range.Column;
                    // Each table row pairs the model input value from curvecolnum with the
                    // property value from the property's own column.
                    for (int irow = 0; irow < curver1; irow++) {
                        data[irow] = new string[2];
                        data[irow][0] = _ExcelUtil.GetCell(sheet, curvec0 + irow, curvecolnum);
                        data[irow][1] = _ExcelUtil.GetCell(sheet, curvec0 + irow, curvec1);
                    }
                    // The table is set before interpolation, extrapolation and function name, all
                    // linear, on the same function tag.
                    _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func(functag).set("table", data);
                    _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func(functag).set("interp", "linear");
                    _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func(functag).set("extrap", "linear");
                    _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func(functag).set("funcname", functag);

                    // Connect function with property and add input.
                    String localname = dpCurve.GetString("localproperty").Trim();
                    String localunit = String.Format("1/({0})", dpCurve.GetString("unit"));
                    String value = String.Format("{0}({1}[{2}])[{3}]", functag, localname, localunit, d.GetString("unit"));
                    String modelinput = dpCurve.GetString("modelinput");
                    _RennetorModelService.Model.material(matnodename).propertyGroup(pg).set(apiname,value);
                    // addInput registers the model input so the property expression can use it.
                    _RennetorModelService.Model.material(matnodename).propertyGroup(pg).addInput(modelinput);
                    // Special treatment of HB curve when model input is
                    // magdensity.
                    if (hasmagfluxdens && pg == "HBCurve") {
                        pg = "BHCurve";
                        groups.Add(pg);
                        _RennetorModelService.Model.material(matnodename).propertyGroup().create(pg,pg);
                        _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func().name("Functions");
                        functag = _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func().uniquetag(pg);
                        _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func().create(functag, "Interpolation");
                        string[][] datan = new string[curver1][];
                        for (int irow = 0; irow < curver1; irow++) {
                            datan[irow] = new string[2];
                            datan[irow][0] = data[irow][1];
                            datan[irow][1] = data[irow][0];
                        }
                        _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func(functag).set("table", datan);
                        _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func(functag).set("interp", "linear");
                        _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func(functag).set("extrap", "linear");
                        _RennetorModelService.Model.material(matnodename).propertyGroup(pg).func(functag).set("funcname", functag);
                        // Connect function with property and add input.
                        apiname = "normB";
                        // The inverse expression maps normH, divided by the property's unit, to
                        // the model input's unit, and is stored as normB with "magneticfield" as
                        // input.
                        value = String.Format("{0}({1}[{2}])[{3}]", functag, "normH", String.Format("1/({0})", d.GetString("unit")), dpCurve.GetString("unit"));
                        _RennetorModelService.Model.material(matnodename).propertyGroup(pg).set(apiname, value);
                        _RennetorModelService.Model.material(matnodename).propertyGroup(pg).addInput("magneticfield");
                    }
                }
            }
        }


        /// <summary>
        /// Builds a new model, or loads an existing one when append is true, exports the sheet data
        /// into it and saves it; any exception goes to an error dialog and the status bar is
        /// cleared in all cases.
        /// </summary>
        public void Create(bool append) {

            // This local starts empty, so in append mode the open dialog is always shown.
            string filename = "";
            try {
                _ExcelUtil.SetStatus("Creating_model");
                Worksheet sheet = _Active.GetOrAddActiveSheet();
                // Cleared so that a failed load or create leaves the export methods with no model
                // to write into.
                _RennetorModelService = null;
                if (append) {
                    if (string.IsNullOrEmpty(filename)) {
                        string sdir = GetMaterialFilesPath();
                        string extfilt = String.Format("{0}|*.mph", _Localisation.Localize("RENNETOR_Multiphysics_model_file") );
                        string title = _Localisation.LocalizeAndCapitalize("Open_material_model", false);
                        _Dialog.ShowOpenFileDialog(title, extfilt);
                        _Dialog.OpenFileDialog.InitialDirectory = sdir;
                        if (_Dialog.OpenFileDialog.ShowDialog() != DialogResult.OK) {
                            return;
                        }
                        filename = _Dialog.OpenFileDialog.FileName;
                    }
                    _ExcelUtil.SetStatus("Loading");
                    _RennetorModelService = _ModelUtil.Load("Model_mat", filename);
                    _ExcelUtil.ClearStatus();
                    // Appending needs a model that already holds at least one material.
                    if (_RennetorModelService.Model.material().size() == 0) {
                        throw new Exception(_Localisation.LocalizeError("The_model_does_not_contain_any_materials"));
                    }

                    // Find max number from matn tags
                    Regex regex = new Regex(@"\w+(\d+)");
                    int maxres = 0;
                    foreach (string tag in _RennetorModelService.Model.material().tags()) {
                        Match m = regex.Match(tag);
                        if (m.Success) {
                            int n = Int32.Parse(m.Groups[1].Value);
                            if ( n > maxres) {
                                maxres = n;
                            }
                        }
                    }
                    matnum = maxres + 1;
                } else {
                    // A new model gets a component, a 3D geometry and a mesh before any material
                    // is added.
                    _RennetorModelService = _ModelUtil.Create("Model_mat");
                    _RennetorModelService.Model.modelNode().create("mod1");
                    _RennetorModelService.Model.geom().create("geom1",3);
                    _RennetorModelService.Model.mesh().create("mesh1", "geom1");
                }
                ExportData();

                // Ask for a filename.
                if (!append) {
                    string extfilt = String.Format("{0} (*.mph)|*.mph", _Localisation.Localize("RENNETOR_Multiphysics_model_file"));
                    string title = _Localisation.LocalizeAndCapitalize("Save_material_model", false);
                    _Dialog.ShowSaveFileDialog(title, extfilt);
                    if (filename.Length > 0) {
                        _Dialog.SaveFileDialog.FileName = filename;
                    } else {
                        _Dialog.SaveFileDialog.InitialDirectory = GetMaterialFilesPath();
                    }
                    if (_Dialog.SaveFileDialog.ShowDialog() != DialogResult.OK) {
                        return;
                    }
                    filename = _Dialog.SaveFileDialog.FileName;
                }
                Debug.WriteLine(String.Format("filename: {0}", filename));
                _ExcelUtil.SetStatus("Saving");
                _RennetorModelService.Model.save(filename);
                {
                    string msg1 = _Localisation.Localize("Material_data_library_saved_as_x");
                    msg1 = msg1.Replace("#", filename);
                    // The save message replaces "#" with the path and is shown through the model
                    // utility's server display.
                    _ModelUtil.ServerDisplay(msg1);
                }
            } catch( Exception excp) {
                _Dialog.ShowErrorDialog(excp);
            } finally {
                _ExcelUtil.ClearStatus();
            }
        }


        /// <summary>
        /// Create new material database from multiple workbooks.
        /// </summary>
        /// <param name="datafilenames">Array with filenames.</param>
        public void CreateBatch(string[] datafilenames) {
            // Saves to the filename field, so SetMaterialFilename must be called first, as
            // MaterialMultiCreate does.
            try {
                _ExcelUtil.SetStatus("Creating_model");
                _RennetorModelService = _ModelUtil.Create("Model_mat");
                _RennetorModelService.Model.modelNode().create("mod1");
                _RennetorModelService.Model.geom().create("geom1",3);
                _RennetorModelService.Model.mesh().create("mesh1", "geom1");
                int iwb = 0;
                foreach (string fname in datafilenames) {
                    Debug.WriteLine("{0} Filename: {1}", iwb, fname);
                    // Each workbook is opened, exported into the same model and closed without
                    // saving, so all materials end up in one file.
                    Workbook wb = _ExcelUtil.OpenWorkBook(fname);
                    ExportData();
                    wb.Close(false, Type.Missing, Type.Missing);
                    iwb = iwb + 1;
                }
                _ExcelUtil.SetStatus("Saving");
                _RennetorModelService.Model.save(filename);

            } catch (CsServerException csexc) {
                Debug.WriteLine(String.Format("CreateBatch threw a CsServerException: {0} : {1}", csexc.MessageResource, csexc.Message));
                string msg = _Localisation.LocalizeError(csexc.MessageResource);
                _Dialog.ShowErrorDialog(msg);
            } catch (Exception exc) {
                _Dialog.ShowErrorDialog(exc);
            } finally {
                _ExcelUtil.ClearStatus();
            }
        }


        /// <summary>
        /// Returns path to user's local
        /// RENNETOR material library files.
        /// </summary>
        /// <returns></returns>
        public string GetMaterialFilesPath() {
            // The path is built under the user profile and the RENNETOR version folder, so each user
            // and version keeps a separate library folder.
            string userPrefPath = Environment.GetEnvironmentVariable("USERPROFILE");
            return _Rennetor.PathCombine(userPrefPath, ".rennetor", _Constants.RennetorV, "materials");
        }


        /// <summary>
        /// Stores the name and value in the cell comment through the MaterialFormatName format
        /// constant.
        /// </summary>
        public void SetCommentName(Range r, string val, string name) {
            _ExcelUtil.SetComment(r, String.Format(_Constants.MaterialFormatName, val, name));
        }


        /// <summary>
        /// With properties given, writes api name, group, unit and constant flag through
        /// MaterialFormatProperty2; without them, uses MaterialFormatProperty with three empty
        /// fields.
        /// </summary>
        public void SetCommentProp(Range r, string cellcontent, IDialogProperties dp) {
            if (dp != null) {
                _ExcelUtil.SetComment(r, String.Format(_Constants.MaterialFormatProperty2, 
                    cellcontent, dp.GetString("apiname"), dp.GetString("propertygroup"), 
                    dp.GetString("unit"), dp.GetString("constant")));
            } else {
                _ExcelUtil.SetComment(r, String.Format(_Constants.MaterialFormatProperty, 
                    cellcontent, "", "", "" ));
            }
        }


        /// <summary>
        /// Both branches use MaterialFormatModelInput; the null branch fills its fields with empty
        /// strings.
        /// </summary>
        public void SetCommentModelInput(Range r, string cellcontent, IDialogProperties dp) {
            if (dp != null) {
                _ExcelUtil.SetComment(r, String.Format(_Constants.MaterialFormatModelInput,
                    cellcontent, dp.GetString("modelinput"), dp.GetString("unit"), dp.GetString("localproperty")));
            } else {
                _ExcelUtil.SetComment(r, String.Format(_Constants.MaterialFormatModelInput,
                    cellcontent, "", "", ""));
            }
        }


        /// <summary>
        /// Accepts only a single-column range in which every cell has non-blank text; the first
        /// blank cell is named in the error.
        /// </summary>
        public bool CheckNames(Range rng) {
            if (_RangeUtil.HasMoreThanOneColumn(rng)) {
                _Dialog.ShowMessageBox(_Localisation.LocalizeError("The_material_names_must_be_in_a_single_column_only"),"RENNETOR");
                return false;
            }
            foreach (Range r in rng) {
                string str = _ExcelUtil.GetCell(r);
                if (str.Trim().Length == 0) {
                    string range = _RangeUtil.Range2String(r);
                    _Dialog.ShowErrorDialog(_Localisation.LocalizeError("Empty_content_in_cell").Replace("#", range));
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Same check as CheckNames, but the property names must lie in a single row.
        /// </summary>
        public bool CheckProps(Range rng) {
            if (_RangeUtil.HasMoreThanOneRow(rng)) {
                _Dialog.ShowMessageBox(_Localisation.LocalizeError("The_property_names_must_be_in_a_single_row_only"), "Properties");
                return false;
            }
            foreach (Range r in rng) {
                string str = _ExcelUtil.GetCell(r);
                if (str.Trim().Length == 0) {
                    string range = _RangeUtil.Range2String(r);
                    _Dialog.ShowErrorDialog(_Localisation.LocalizeError("Empty_content_in_cell").Replace("#", range));
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Disposes only the dialog, Excel, server and diagnostics services and nulls each field,
        /// so a second call does nothing.
        /// </summary>
        public void Dispose() {
            if( _Dialog !=null) {
                ((IDisposable)_Dialog).Dispose();
                _Dialog = null;
            }
            if (_ExcelUtil != null) {
                ((IDisposable)_ExcelUtil).Dispose();
                _ExcelUtil = null;
            }
            if (_RennetorServer != null) {
                ((IDisposable)_RennetorServer).Dispose();
                _RennetorServer = null;
            }
            if (_Rennetor != null) {
                ((IDisposable)_Rennetor).Dispose();
                _Rennetor = null;
            }
        }
    } // MaterialUtil
} // ExcelAddIn1
