/*
 * Builds a table of parameter sweeps for one study of a model held by a running Rennetor server,
 * lets the Sweep form edit it, and writes the table to Excel cells or back to the model. Execute
 * checks that the server is running, fills the study list and picks the study named in the active
 * cell's comment, then calls UpdateTable and shows the modal form. The form binds to the public
 * properties and calls back into UpdateTable, Export or UpdateSweepParameters. Export leaves
 * comments on the header cell and each row's name cell, and UpdateTable reads them back from those
 * cells to find rows again.
 */
using VelteLix;
using LLutil;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ExcelAddIn1
{
    public class SolverSweep : ICommand
    {
        /// <summary>
        /// Like the other label getters, this returns an empty string when the builder supplied no
        /// localisation resolver, so the form can bind before anything else is ready.
        /// </summary>
        public string Title
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return _Localisation.Localize("Sweep");
            }
        }

        public string StudyLabel
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return string.Format("{0}:", _Localisation.Localize("Study"));
            }
        }

        public string ExportButton
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return _Localisation.Localize("Export[file]");
            }
        }

        public string OkButton
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return _Localisation.Localize("Update");
            }
        }

        public string CancelButtonText
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return _Localisation.Localize("Close");
            }
        }

        public System.Drawing.Icon FormIcon
        {
            // Each read makes a new Icon from the resource bitmap's handle, so callers get a fresh
            // object every time.
            get { return System.Drawing.Icon.FromHandle(ExcelAddIn1.Properties.Resources.llexcel_dice.GetHicon()); }
        }

        public string SweepTypeDataColumnHeader
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return _Localisation.Localize("Sweep_type");
            }
        }

        public string ParameterNameDataColumnHeader
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return _Localisation.Localize("Parameter_names");
            }
        }

        public string ParameterValueListDataColumnHeader
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return _Localisation.Localize("Parameter_value_list");
            }
        }

        public string RangeDataColumnHeader
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return _Localisation.Localize("Range[excel]");
            }
        }

        /// <summary>
        /// Display strings in "name (tag)" form, index-aligned with StudyTags, so
        /// StudyComboBoxSelected indexes both arrays.
        /// </summary>
        public string[] StudyComboBox { get; set; }
        public int StudyComboBoxSelected { get; set; }
        public string Name
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return _Localisation.Localize("Name");
            }
        }

        public string Expressions
        {
            get
            {
                if (_Localisation == null)
                {
                    return string.Empty;
                }

                return _Localisation.Localize("Expressions");
            }
        }

        public bool StudyComboBoxEnabled { get; set; }
        public string[] StudyTags { get; set; }
        /// <summary>
        /// Positions in SweepDataList of the time rows that UpdateTable adds for Transient
        /// features. Export uses them to mark rows as "time", and UpdateSweepParameters uses them
        /// to route values to "tlist" instead of "plistarr".
        /// </summary>
        public List<int> TransientRowIndices { get; set; }

        public string CurrentStudyTag { get; set; }
        /// <summary>
        /// Number of grid rows that Export and UpdateSweepParameters walk. It must not exceed
        /// SweepDataList.Count, because both index the list by row.
        /// </summary>
        public int DataGridViewRowCount { get; set; }
        /// <summary>
        /// Replaced as a whole by each UpdateTable call. Export also writes each row's Range back
        /// into it.
        /// </summary>
        public List<SweepData> SweepDataList { get; set; }

        private readonly IExcelAddinSettings _Settings;
        private readonly IConstants _Constants;
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private readonly ILiveLinkRibbon _Ribbon;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly IExcelRangeUtil _RangeUtil;
        private IRennetorDiagnostics _Rennetor;
        private readonly IPropertiesUtil _PropertiesUtil;
        private readonly IRennetorModelService _RennetorModelService;

        /// <summary>
        /// Every dependency is checked for null before any helper is built, and all helpers come
        /// from the one service builder.
        /// </summary>
        public SolverSweep(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }

            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;
            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _PropertiesUtil = _Builder.CreatePropertyUtil();
            _Constants = _Builder.CreateConstants();
            _Active = _Builder.CreateExcelActive();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
        }

        public void Execute()
        {
            try
            {
                // Returns at once when the server check fails. The finally block below still
                // disposes the helpers.
                if (!_Rennetor.IsServerRunning(_Ribbon, true))
                {
                    return;
                }

                StudyTags = _RennetorModelService.Model.study().tags();
                var studies = new string[StudyTags.Length];
                for (var i = 0; i < StudyTags.Length; ++i)
                {
                    // Each display entry pairs the study's name with its tag. A study named "Study
                    // 1" with tag "std1" shows as "Study 1 (std1)".
                    studies[i] = string.Format("{0} ({1})", _RennetorModelService.Model.study(StudyTags[i]).name(), StudyTags[i]);
                }

                StudyComboBox = studies;
                StudyComboBoxEnabled = true;
                StudyComboBoxSelected = 0;

                var cell = _Active.GetActiveCell();
                var comment = _ExcelUtil.GetComment(cell);

                // Loads the active cell's comment into the shared properties helper. UpdateTable
                // reads "version" from the same helper later, so this must happen before any
                // UpdateTable call.
                _PropertiesUtil.Property = comment;
                // A comment of some other kind is ignored. The first study is shown with model
                // values only, and no cells are read.
                if (!string.IsNullOrEmpty(_PropertiesUtil.GetKind()) && !_PropertiesUtil.GetKind().Equals("Sweep"))
                {
                    UpdateTable(false);
                    using (var form = new Sweep(this))
                    {
                        form.ShowDialog();
                    }

                    return;
                }

                string stag = _PropertiesUtil.Get("study");
                // A missing study key, or a tag the model no longer has, gives -1. The table then
                // falls back to the first study without reading cells.
                int studyIndex = StudyTags.ToList().FindIndex(s => s == stag);
                if (studyIndex == -1)
                {
                    UpdateTable(false);
                    using (var form = new Sweep(this))
                    {
                        form.ShowDialog();
                    }

                    return;
                }

                // Only a sweep comment that names an existing study selects that study and reads
                // current values from the sheet.
                StudyComboBoxSelected = studyIndex;
                UpdateTable(true);
                using (var form = new Sweep(this))
                {
                    form.ShowDialog();
                }
            }
            finally
            {
                // Runs only after the modal form has closed, so both helpers stay alive for every
                // callback the form makes into this object.
                if (_Rennetor != null)
                {
                    _Rennetor.Dispose();
                    _Rennetor = null;
                }

                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds SweepDataList and TransientRowIndices for the selected study, one row per
        /// parameter of each feature that has a "pname" property. When useCells is true, each row's
        /// values are taken from the sheet below the active cell if a matching name cell is found
        /// there. Otherwise the model's "plistarr" entry is used.
        /// </summary>
        public void UpdateTable(bool useCells)
        {
            int idx = StudyComboBoxSelected;
            string tag = StudyTags[idx];
            // Every feature of the study is visited, but only those with a "pname" property
            // produce rows.
            string[] fTags = _RennetorModelService.Model.study(tag).feature().tags();

            TransientRowIndices = new List<int>();
            bool timeRow = false;

            var a = new List<SweepData>();
            foreach (string fTag in fTags)
            {
                string name = _RennetorModelService.Model.study(tag).feature(fTag).getType();

                if (_RennetorModelService.Model.study(tag).feature(fTag).hasProperty("pname"))
                {
                    string[] parameterNames = _RennetorModelService.Model.study(tag).feature(fTag).getStringArray("pname");
                    string[] parameterValues = _RennetorModelService.Model.study(tag).feature(fTag).getStringArray("plistarr");
                    var sweepName = string.Format("{0} ({1})", name, fTag);
                    timeRow = false;

                    // Transient features get an extra leading row named "t" whose value is the
                    // feature's "tlist", so names and values stay index-aligned. Its index is
                    // a.Count before any of this feature's rows are added, so it points at the
                    // time row itself.
                    if (name.StartsWith("Transient"))
                    {
                        var time = "t";
                        string tlist = _RennetorModelService.Model.study(tag).feature(fTag).getString("tlist");
                        var tmp1 = new List<string>();
                        tmp1.Add(time);
                        tmp1.AddRange(parameterNames);
                        parameterNames = tmp1.ToArray();
                        var tmp2 = new List<string>();
                        tmp2.Add(tlist);
                        tmp2.AddRange(parameterValues);
                        parameterValues = tmp2.ToArray();
                        TransientRowIndices.Add(a.Count);
                        timeRow = true;
                    }

                    // Searches the sheet column from the active cell's own row downward for each
                    // parameter. Each parameter restarts from the active cell, so rows can be
                    // found in any order.
                    if (useCells)
                    {
                        Range cell = _Active.GetActiveCell();
                        Worksheet sheet = _Active.GetOrAddActiveSheet();
                        var kind = (timeRow ? "time" : "parameter");
                        for (int i = 0; i < parameterNames.Length; ++i)
                        {
                            int cellRow = cell.Row;
                            int cellColumn = cell.Column;
                            // The version comes from the active cell's comment loaded in Execute,
                            // not from the row being examined.
                            string soVersion = _PropertiesUtil.Get("version");
                            if (soVersion != null)
                            {
                                string[] soVersionNumber = soVersion.Split('.');
                                // Only the text before the first dot is parsed. "5.2" gives 5 and
                                // enables matching by row comments, while a non-numeric major part
                                // makes int.Parse throw.
                                bool soTableConversion = int.Parse(soVersionNumber[0]) >= 5;
                                if (soTableConversion)
                                {
                                    // Scans down until a blank cell or a row whose comment has
                                    // this feature tag and this kind, and whose text equals the
                                    // name. These are the keys Export writes on each name cell.
                                    for (; _ExcelUtil.GetCell(sheet, cellRow, cellColumn).Trim() != ""; ++cellRow)
                                    {
                                        PropertiesUtil pr = new PropertiesUtil((dynamic)_ExcelUtil.GetComment(sheet.Cells[cellRow, cellColumn]));
                                        if (pr.Get("feature") == fTag && (_ExcelUtil.GetCell(sheet, cellRow, cellColumn) == parameterNames[i]) && (pr.Get("type") == kind))
                                        {
                                            break;
                                        }
                                    }

                                    // After the first name, kind is reset. Only a Transient
                                    // feature's first row, the "t" row, is looked for as "time",
                                    // and every later row as "parameter".
                                    kind = "parameter";
                                }
                                else
                                {
                                    // Older tables are matched on the cell text alone, so a name
                                    // shared by two features matches the first occurrence below
                                    // the active cell.
                                    while ((_ExcelUtil.GetCell(sheet, cellRow, cellColumn) != parameterNames[i]) && (_ExcelUtil.GetCell(sheet, cellRow, cellColumn).Trim() != ""))
                                    {
                                        ++cellRow;
                                    }
                                }
                            }
                            else
                            {
                                while ((_ExcelUtil.GetCell(sheet, cellRow, cellColumn) != parameterNames[i]) && (_ExcelUtil.GetCell(sheet, cellRow, cellColumn).Trim() != ""))
                                {
                                    ++cellRow;
                                }
                            }

                            // When the scan stops on a blank cell, no row matched. The model's
                            // value is kept and the range is left empty.
                            if (string.IsNullOrWhiteSpace(_ExcelUtil.GetCell(sheet, cellRow, cellColumn)))
                            {
                                a.Add(new SweepData {
                                    SweepType = sweepName,
                                    ParameterNames = parameterNames[i],
                                    ParameterValues = parameterValues[i],
                                    Range = string.Empty
                                });
                            }
                            else
                            {
                                // Collects at most SolverSweepMaxElements values from the cells to
                                // the right, stopping at the first blank one. Values 1, 2 and 3 in
                                // the three cells after the name give "1, 2, 3" with a range
                                // spanning those three cells. If the next cell is blank, the
                                // values are empty but the range is still that single cell.
                                StringBuilder list = new StringBuilder();
                                int x = 0;
                                Range unionRange = sheet.Cells[cellRow, cellColumn + 1];
                                while (x < _Constants.SolverSweepMaxElements)
                                {
                                    string v = _ExcelUtil.GetCell(sheet, cellRow, cellColumn + x + 1);
                                    if (v.Trim().Length == 0)
                                    {
                                        break;
                                    }

                                    if (x > 0)
                                    {
                                        list.Append(", ");
                                        unionRange = _RangeUtil.Union(unionRange, sheet.Cells[cellRow, cellColumn + x + 1]);
                                    }

                                    list.Append(v);
                                    ++x;
                                }

                                a.Add(new SweepData {
                                    SweepType = string.Format("{0} ({1})", name, fTag),
                                    ParameterNames = parameterNames[i],
                                    ParameterValues = list.ToString(),
                                    Range = _RangeUtil.Range2String(unionRange)
                                });
                            }
                        }
                    }
                    else
                    {
                        // Without cell lookup, rows mirror the model directly and no range is
                        // recorded.
                        for (int i = 0; i < parameterNames.Length; ++i)
                        {
                            a.Add(new SweepData {
                                SweepType = string.Format("{0} ({1})", name, fTag),
                                ParameterNames = parameterNames[i],
                                ParameterValues = parameterValues[i],
                                Range = string.Empty
                            });
                        }
                    }
                }
            }

            // Assigned only after every feature is processed, so a failure midway leaves the
            // previous list in place.
            SweepDataList = a;
        }

        /// <summary>
        /// Writes the table starting at the active cell: a header row on that row, then one row per
        /// grid entry beneath it. A values string of purely numeric tokens is spread across cells
        /// to the right of the name. Any other string goes into a single cell. The header and
        /// name-cell comments written here are what UpdateTable and Execute read back.
        /// </summary>
        public void Export()
        {
            CurrentStudyTag = StudyTags[StudyComboBoxSelected];
            // Matches one decimal number with an optional sign and optional exponent, such as
            // "-2", ".5" or "3e-4". At least one digit is required, so an empty token never
            // matches.
            Regex regex1 = new Regex(@"^[-+]?[0-9]*\.?[0-9]+([eE][-+]?[0-9]+)?$");
            // Splits on a comma or semicolon with any surrounding spaces, or on runs of spaces.
            // "1, 2.5; 3e2" gives three tokens.
            Regex regex2 = new Regex(@" *; *| *, *| +");

            int z = 0;
            Range cell = _Active.GetActiveCell();
            int cellColumn = cell.Column;
            int cellRow = cell.Row;
            int row = cellRow + 1;
            int maxValues = 1;
            Worksheet sheet = _Active.GetOrAddActiveSheet();
            // Marks the header cell as a sweep for this study, with the version string that
            // UpdateTable later splits on dots.
            _ExcelUtil.SetCommentModel(cell, string.Format("RENNETOR Sweep\nstudy=\"{0}\"\nversion=\"{1}\"", CurrentStudyTag, _Constants.LiveLinkVersion));

            for (int x = 0; x < DataGridViewRowCount; ++x)
            {
                var numeric = true;
                string[] values = regex2.Split(SweepDataList[x].ParameterValues);
                // z keeps the largest token count seen over all rows so far. Once one row has more
                // than SolverSweepMaxElements values, every later row is also written as text.
                if (values.Length > z)
                {
                    z = values.Length;
                }

                for (int y = 0; y < values.Length; ++y)
                {
                    var value = values[y].Trim();
                    if (!regex1.IsMatch(value))
                    {
                        numeric = false;
                    }
                }

                // An empty values string splits to one empty token, which fails the number test,
                // so it is written as text.
                if ((z > _Constants.SolverSweepMaxElements) || !numeric)
                {
                    sheet.Cells[row + x, cellColumn] = SweepDataList[x].ParameterNames;
                    sheet.Cells[row + x, cellColumn + 1] = SweepDataList[x].ParameterValues;
                    // Clears leftover cells from an earlier, wider export, starting two columns
                    // right of the name and stopping at the first empty cell.
                    for (int i = 2; i < _Constants.SolverSweepMaxElements; ++i)
                    {
                        if (_RangeUtil.IsEmpty(sheet.Cells[row + x, cellColumn + i], 1, 1))
                            break;
                        sheet.Cells[row + x, cellColumn + i].Value2 = "";
                    }

                    // For text rows, the recorded range is the name cell itself.
                    string range = _RangeUtil.Range2String(sheet.Cells[row + x, cellColumn]);
                    SweepDataList[x].Range = range;
                }
                else
                {
                    sheet.Cells[row + x, cellColumn] = SweepDataList[x].ParameterNames;
                    Range unionRange = null;
                    // Each numeric token gets its own cell, and the range is their union. "1, 2,
                    // 3" fills three cells after the name. The next loop then blanks stale cells
                    // beyond them until it meets an empty one.
                    for (int i = 0; i < values.Length; ++i)
                    {
                        sheet.Cells[row + x, cellColumn + i + 1] = values[i];
                        unionRange = _RangeUtil.Union(unionRange, sheet.Cells[row + x, cellColumn + i + 1]);
                    }
                    for (int i = values.Length; i < values.Length + _Constants.SolverSweepMaxElements; ++i)
                    {
                        if (_RangeUtil.IsEmpty(sheet.Cells[row + x, cellColumn + i + 1], 1, 1))
                            break;
                        sheet.Cells[row + x, cellColumn + i + 1].Value2 = "";
                    }

                    // maxValues tracks only numeric rows. It starts at 1, so the frame and
                    // formatting width is at least two columns, which covers the name and a single
                    // text cell.
                    maxValues = (values.Length > maxValues) ? values.Length : maxValues;
                    var range = _RangeUtil.Range2String(unionRange);
                    SweepDataList[x].Range = range;
                }

                // A SweepType without a trailing "(tag)" gets no row comment, so UpdateTable's
                // comment-based matching can't find that row later.
                var fTag = GetFeatureTag(SweepDataList[x].SweepType);
                if (fTag == "")
                {
                    continue;
                }

                var kind = "parameter";
                if (TransientRowIndices.Contains(x))
                {
                    kind = "time";
                }

                // The feature and type keys written here are the ones UpdateTable compares for
                // tables of version 5 or later.
                _ExcelUtil.SetCommentModel(sheet.Cells[row + x, cellColumn], string.Format("RENNETOR Sweep Parameter\nstudy=\"{0}\"\nfeature=\"{1}\"\ntype=\"{2}\"\nversion=\"{3}\"", CurrentStudyTag, fTag, kind, _Constants.LiveLinkVersion));
            }

            // Header labels go on the active cell's row, above the first data row written at row +
            // 0.
            var index = new string[] {Name, Expressions};
            for (int i = 0; i < 2; ++i)
            {
                sheet.Cells[cellRow, cellColumn + i] = index[i];
                if (_Settings.Formatting)
                {
                    sheet.Cells[cellRow, cellColumn + i].Font.Bold = true;
                }
            }

            // Unbolds the data block as wide as the widest numeric row plus the name column.
            for (int x = 0; x < DataGridViewRowCount; ++x)
            {
                for (int y = 0; y < maxValues + 1; ++y)
                {
                    if (_Settings.Formatting)
                    {
                        sheet.Cells[cellRow + 1 + x, cellColumn + y].Font.Bold = false;
                    }
                }
            }

            if (_Settings.Frames)
            {
                // The frame covers the header row plus every data row.
                _ExcelUtil.SetFrame(cell, DataGridViewRowCount + 1, maxValues + 1);
            }
        }

        /// <summary>
        /// Pushes grid values back into the model for the selected study. Each feature with a
        /// "pname" property gets a full value array in its own name order, and Transient features
        /// also get their time list.
        /// </summary>
        public void UpdateSweepParameters()
        {
            CurrentStudyTag = StudyTags[StudyComboBoxSelected];
            string[] sweepTypes = _RennetorModelService.Model.study(CurrentStudyTag).feature().tags();
            foreach (string sweepType in sweepTypes)
            {
                if (!_RennetorModelService.Model.study(CurrentStudyTag).feature(sweepType).hasProperty("pname"))
                {
                    continue;
                }

                string[] parameterNames = _RennetorModelService.Model.study(CurrentStudyTag).feature(sweepType).getStringArray("pname");
                string[] parameterValues = new string[parameterNames.Length];
                // For each model parameter, the last non-time grid row with the same feature tag
                // and name supplies the value. Parameters with no matching row stay null in the
                // array.
                for (int x = 0; x < parameterNames.Length; ++x)
                {
                    for (int y = 0; y < DataGridViewRowCount; ++y)
                    {
                        if (sweepType == GetFeatureTag(SweepDataList[y].SweepType) && parameterNames[x] == SweepDataList[y].ParameterNames && !TransientRowIndices.Contains(y))
                        {
                            parameterValues[x] = SweepDataList[y].ParameterValues;
                        }
                    }
                }

                // Writes the whole value array for every feature with a pname property, in the
                // model's own pname order rather than grid order.
                _RennetorModelService.Model.study(CurrentStudyTag).feature(sweepType).@set("plistarr", parameterValues);
                // Time rows are left out of "plistarr" above and are written to "tlist" here, only
                // for Transient features whose tag matches the row.
                if (_RennetorModelService.Model.study(CurrentStudyTag).feature(sweepType).getType().StartsWith("Transient") && (TransientRowIndices.Count != 0))
                {
                    foreach(int row in TransientRowIndices)
                    {
                        if (sweepType == GetFeatureTag(SweepDataList[row].SweepType))
                        {
                            _RennetorModelService.Model.study(CurrentStudyTag).feature(sweepType).@set("tlist", SweepDataList[row].ParameterValues);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the word in parentheses at the end of a SweepType label, the tag UpdateTable put
        /// there. "Parametric Sweep (param)" gives "param". A label that doesn't end in parentheses
        /// around letters, digits or underscores gives an empty string.
        /// </summary>
        private string GetFeatureTag(string str)
        {
            Regex regex1 = new Regex(@"\((\w+)\)$");
            Match m = regex1.Match(str);
            if (m.Groups.Count != 2)
                return string.Empty;
            return m.Groups[1].ToString();
        }
    }
}
