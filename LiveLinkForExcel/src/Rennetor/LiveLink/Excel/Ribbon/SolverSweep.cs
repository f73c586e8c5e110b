/*
 * Shows a parameter-sweep dialog that copies the sweep settings of a chosen model study into an
 * Excel sheet and back again. Execute finds the study from the active cell's comment properties,
 * fills SweepDataList through UpdateTable, and then opens the Sweep form with this object as its
 * source. UpdateTable builds one row for each swept parameter of every feature that has both
 * "pname" and "plistarr", taking the values either from the model or from cells found below the
 * active cell. Export writes those rows below the active cell and tags them with comments that a
 * later UpdateTable reads to find them again. UpdateSweepParameters writes edited rows back into
 * the model, and all these methods share StudyTags, StudyComboBoxSelected, SweepDataList,
 * TransientRowIndices and DataGridViewRowCount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using VelteLix;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Rennetor.LiveLink.Excel.Ribbon.Properties;
using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class SolverSweep : ICommand
    {
        private readonly IExcelAddinSettings _Settings;
        private readonly IConstants _Constants;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        /// <summary>
        /// Not readonly because Execute disposes this helper in its finally block and sets it to
        /// null, so it is usable only until Execute returns.
        /// </summary>
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly IExcelRangeUtil _RangeUtil;
        private readonly IPropertiesUtil _PropertiesUtil;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly IDialogService _DialogService;

        public string Title
        {
            // Each caption falls back to an empty string when the builder produced no localisation
            // resolver.
            get { return _Localisation != null ? _Localisation.Localize("Sweep") : string.Empty; }
        }

        public string StudyLabel
        {
            // Adds a colon to the localized word, so a translation "Study" becomes "Study:".
            get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Study")) : string.Empty; }
        }

        public string ExportButton
        {
            get { return _Localisation != null ? _Localisation.Localize("Export[file]") : string.Empty; }
        }

        public string OkButton
        {
            get { return _Localisation != null ? _Localisation.Localize("Update") : string.Empty; }
        }

        public string CancelButtonText
        {
            get { return _Localisation != null ? _Localisation.Localize("Close") : string.Empty; }
        }

        public Icon FormIcon
        {
            // Each read builds a new Icon from an icon handle made out of the bitmap resource.
            get { return Icon.FromHandle(Resources.llexcel_dice.GetHicon()); }
        }

        public string SweepTypeDataColumnHeader
        {
            get { return _Localisation != null ? _Localisation.Localize("Sweep_type") : string.Empty; }
        }

        public string ParameterNameDataColumnHeader
        {
            get { return _Localisation != null ? _Localisation.Localize("Parameter_names") : string.Empty; }
        }

        public string ParameterValueListDataColumnHeader
        {
            get { return _Localisation != null ? _Localisation.Localize("Parameter_value_list") : string.Empty; }
        }

        public string RangeDataColumnHeader
        {
            get { return _Localisation != null ? _Localisation.Localize("Range[excel]") : string.Empty; }
        }

        /// <summary>
        /// Display entries in the form "name (tag)", built by Execute in the same order as
        /// StudyTags, so one selected index addresses both arrays.
        /// </summary>
        public string[] StudyComboBox { get; set; }
        /// <summary>
        /// Index into StudyTags that UpdateTable, Export and UpdateSweepParameters all read.
        /// Execute sets it to the study named in the active cell, or to 0.
        /// </summary>
        public int StudyComboBoxSelected { get; set; }
        
        
        public string Name {
            get { return _Localisation != null ? _Localisation.Localize("Name") : string.Empty; }
        }

        public string Expressions
        {
            get { return _Localisation != null ? _Localisation.Localize("Expressions") : string.Empty; }
        }

        public bool StudyComboBoxEnabled { get; set; }
        public string[] StudyTags { get; set; }
        /// <summary>
        /// Positions in SweepDataList of the rows that hold a transient feature's output times
        /// rather than a parameter. Every UpdateTable call rebuilds this list.
        /// </summary>
        public List<int> TransientRowIndices { get; set; }
        /// <summary>
        /// Export and UpdateSweepParameters set this from StudyTags[StudyComboBoxSelected] when
        /// they start.
        /// </summary>
        public string CurrentStudyTag { get; set; }
        /// <summary>
        /// Number of SweepDataList rows that Export and UpdateSweepParameters process. This class
        /// never assigns it, and it must not exceed SweepDataList.Count.
        /// </summary>
        public int DataGridViewRowCount { get; set; }
        /// <summary>
        /// UpdateTable replaces this list, and Export writes each row's sheet address back into its
        /// Range.
        /// </summary>
        public List<SweepData> SweepDataList { get; set; }

        // Constructor
        public SolverSweep(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
        {
            // All three dependencies are required. The other services come from the builder once
            // for each command instance.
            if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");
            if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");
            if (settings == null) throw new ArgumentNullException("settings");

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Settings = settings;
            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _PropertiesUtil = _Builder.CreatePropertyUtil();
            _Constants = _Builder.CreateConstants();
            _Active = _Builder.CreateExcelActive();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
            _DialogService = _Builder.CreateDialogService();
        }

        /// <summary>
        /// Rejects models with load cases and requires at least one study. It then opens the form
        /// empty, with values from the model, or filled from the sheet when the active cell carries
        /// properties that name an existing study.
        /// </summary>
        public void Execute()
        {
            try
            {
                if(_RennetorModelService.HasLoadCases())
                {
                    _DialogService.ShowErrorDialog(_Localisation.LocalizeError("Models_with_load_cases_are_not_supported"));
                    return;
                }
                // Tags of every study in the model. An empty result ends the command with an error
                // before any dialog opens.
                StudyTags = (_RennetorModelService.Model.study() as ModelEntityList<Study>).tags();
                if (!StudyTags.Any())
                {
                    _DialogService.ShowErrorDialog(_Localisation.LocalizeError("No_solution_data_available"));
                    return;
                }

                // Generate study ComboBox
                string[] sl = new string[StudyTags.Length];
                for (int i = 0; i < StudyTags.Length; i++)
                {
                    // For example, a study named Study 1 with the tag std1 is listed as "Study 1
                    // (std1)".
                    sl[i] = string.Format("{0} ({1})",
                        _RennetorModelService.Model.study(StudyTags[i]).name(),
                        StudyTags[i]);
                }
                StudyComboBox = sl;
                StudyComboBoxEnabled = true;

                // Set default ComboBox selection
                StudyComboBoxSelected = 0;

                // Check active cell for RENNETOR properties to perform more advanced parsing
                Microsoft.Office.Interop.Excel.Range activeCell = _Active.GetActiveCell();
                string active = _ExcelUtil.GetComment(activeCell);
                // The active cell's comment text becomes the property source. UpdateTable later
                // reads its "version" entry from here, so this must happen before
                // UpdateTable(true).
                _PropertiesUtil.Property = active;
                // Active cell holds properties of another kind: show empty form
                if (!string.IsNullOrEmpty(_PropertiesUtil.GetKind()) && !_PropertiesUtil.GetKind().Equals("Sweep"))
                {
                    // Model values only, because the table at this cell belongs to some other
                    // kind.
                    UpdateTable(false);
                    using (Sweep form = new Sweep(this))
                    {
                        form.ShowDialog();
                    }
                    return;
                }

                // Check if model has study for active sheet
                string study = _PropertiesUtil.Get("study");
                List<string> list = StudyTags.ToList();
                // If the stored study tag matches no current study tag, FindIndex gives -1, and
                // the form opens with model values for the first study.
                int index = list.FindIndex(s => s == study);

                // No study for active sheet: show empty form
                if (index == -1)
                {
                    UpdateTable(false);
                    using (Sweep form = new Sweep(this))
                    {
                        form.ShowDialog();
                    }
                    return;
                }

                StudyComboBoxSelected = index;
                // Cells below the active cell are searched for values only in this case, where the
                // sheet holds a sweep for a study that still exists.
                UpdateTable(true);
                using (Sweep form = new Sweep(this))
                {
                    form.ShowDialog();
                }
            }
            finally
            {
                // Runs only after ShowDialog returns or an exception is thrown. From then on
                // _ExcelUtil is null.
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds SweepDataList and TransientRowIndices for the study at StudyComboBoxSelected.
        /// With useCells false, every row takes its values from the feature's lists. With useCells
        /// true, the values come from the sheet wherever a matching name cell is found below the
        /// active cell, and from the model otherwise.
        /// </summary>
        public void UpdateTable(bool useCells)
        {
            int selection = StudyComboBoxSelected;
            string tag = StudyTags[selection];
            string[] tags = _RennetorModelService.Model.study(tag).feature().tags();

            // Reset transient row indices
            TransientRowIndices = new List<int>();
            bool transient = false;
            List<SweepData> sl = new List<SweepData>();

            // Go through all features in the study
            int row = 0;
            foreach (string t in tags)
            {
                transient = false;
                string type = _RennetorModelService.Model.study(tag).feature(t).getType();
                // Check if the feature supports parameter sweep and has a parameter list
                if (_RennetorModelService.Model.study(tag).feature(t).hasProperty("pname")
                    && _RennetorModelService.Model.study(tag).feature(t).hasProperty("plistarr"))
                {
                    string[] names = _RennetorModelService.Model.study(tag).feature(t).getStringArray("pname");
                    string[] lists = _RennetorModelService.Model.study(tag).feature(t).getStringArray("plistarr");
                    string sweepType = string.Format("{0} ({1})", type, t);

                    // Check if we need to override the parameter names for the transient
                    // parameter sweep
                    if (type.StartsWith("Transient"))
                    {
                        string timeName = "t";
                        string timeList = _RennetorModelService.Model.study(tag).feature(t).getString("tlist");

                        List<string> nl = new List<string>();
                        nl.Add(timeName);
                        nl.AddRange(names);
                        names = nl.ToArray();

                        List<string> ll = new List<string>();
                        ll.Add(timeList);
                        ll.AddRange(lists);
                        lists = ll.ToArray();

                        // Add transient row index
                        TransientRowIndices.Add(sl.Count);

                        // Transient parameter sweeps have similar parameter
                        // settings as stationary ones, except that they include the output times
                        transient = true;
                    }

                    // Add (feature, parameter)-pair combinations for all parameters
                    row += 1;
                    if (useCells)
                    {
                        Microsoft.Office.Interop.Excel.Range activeCell = _Active.GetActiveCell();
                        Worksheet activeSheet = _Active.GetOrAddActiveSheet();

                        // Only the first name of a transient feature, the "t" row, is searched
                        // with the type "time". The version 5 branch resets id to "parameter"
                        // after that first name.
                        string id = transient ? "time" : "parameter";
                        for (int i = 0; i < names.Length; i++)
                        {
                            // Current cell
                            int rc = activeCell.Row;
                            int cc = activeCell.Column;

                            // Find the next one with the same parameter name
                            string version = _PropertiesUtil.Get("version");
                            if (version != null && int.Parse(version.Split('.')[0]) >= 5)
                            {
                                string[] subs = version.Split('.');
                                if (int.Parse(subs[0]) >= 5)
                                {
                                    // Scans down to the first blank cell. A row matches only if
                                    // its comment names this feature and the expected type and its
                                    // text equals the parameter name, which tells apart equal
                                    // names in different features.
                                    while (_ExcelUtil.GetCell(activeSheet, rc, cc).Trim() != "")
                                    {
                                        IPropertiesUtil cellProperties = new PropertiesUtil(_ExcelUtil.GetComment(activeSheet.Cells[rc, cc]));
                                        if (cellProperties.Get("feature") == t && _ExcelUtil.GetCell(activeSheet, rc, cc) == names[i] && cellProperties.Get("type") == id)
                                        {
                                            break;
                                        }
                                        ++rc;
                                    }
                                    id = "parameter";
                                }
                            }
                            else
                            {
                                // Without a version property of 5 or later, only the cell text is matched
                                // against the parameter name, again stopping at the first blank
                                // cell.
                                while (_ExcelUtil.GetCell(activeSheet, rc, cc) != names[i])
                                {
                                    if (_ExcelUtil.GetCell(activeSheet, rc, cc).Trim() == "")
                                    {
                                        break;
                                    }
                                    ++rc;
                                }
                            }

                            // Check if no parameter name was found. In that case use default parameter settings and
                            // proceed to the next parameter name.
                            if (_ExcelUtil.GetCell(activeSheet, rc, cc).Trim().Equals(""))
                            {
                                sl.Add(new SweepData
                                {
                                    SweepType = sweepType,
                                    ParameterNames = names[i],
                                    ParameterValues = lists[i],
                                    Range = String.Empty
                                });
                            }
                            else
                            {
                                StringBuilder values = new StringBuilder();

                                // Add cell range values
                                int j = 0;
                                // The range starts at the first value cell, so only the later
                                // cells are merged in by Union.
                                Microsoft.Office.Interop.Excel.Range range = (Microsoft.Office.Interop.Excel.Range)activeSheet.Cells[rc, cc + 1];
                                for (; j < _Constants.SolverSweepMaxElements; j++)
                                {
                                    string value = _ExcelUtil.GetCell(activeSheet, rc, cc + j + 1);
                                    if (value.Trim().Length == 0)
                                        break;
                                    if (j > 0)
                                    {
                                        values.Append(", ");
                                        range = _RangeUtil.Union(range, activeSheet.Cells[rc, cc + j + 1]) as Microsoft.Office.Interop.Excel.Range;
                                    }
                                    values.Append(value);
                                }

                                // Append new sweep data
                                sl.Add(new SweepData
                                {
                                    SweepType = string.Format("{0} ({1})", type, t),
                                    ParameterNames = names[i],
                                    ParameterValues = values.ToString(),
                                    Range = _RangeUtil.Range2String(range)
                                });
                            }
                        }
                    }
                    else
                    {
                        // Without the sheet, each name is paired with the model list at the same
                        // index.
                        for (int i = 0; i < names.Length; i++)
                        {
                            sl.Add(new SweepData
                            {
                                SweepType = string.Format("{0} ({1})", type, t),
                                ParameterNames = names[i],
                                ParameterValues = lists[i],
                                Range = String.Empty
                            });
                        }
                    }
                } // if (_RennetorModelService.Model.study(tag).feature(t).hasProperty("pname")
            } // foreach (string t in tags)
            SweepDataList = sl;
        }

        /// <summary>
        /// Writes the parameter sweep from the form to the current Excel worksheet.
        /// This will export one sweep row for each parameter in the form, which has
        /// a sweep type, parameter name, and parameter list.
        /// </summary>
        public void Export()
        {
            CurrentStudyTag = StudyTags[StudyComboBoxSelected];

            // Setup for parsing
            Regex scientific = new Regex(@"^[-+]?[0-9]*\.?[0-9]+([eE][-+]?[0-9]+)?$");
            // Splits on semicolons, on commas with any spaces around them, or on runs of spaces,
            // so "1, 2;3 4" gives 1, 2, 3 and 4.
            Regex values = new Regex(@" *; *| *, *| +");

            // Determine the maximum number of parameter values for a single
            // parameter in the sweep.
            int m = 0;

            // Get the current selection in Excel for exporting the sweep
            Microsoft.Office.Interop.Excel.Range activeCell = _Active.GetActiveCell();
            int column = activeCell.Column;
            int row = activeCell.Row;

            // Setup export - add sweep properties to active selection (top left cell)
            int offset = row + 1;
            // Widest value count among rows written cell by cell. It starts at 1, so the bold
            // reset and the frame cover at least the name column and one value column.
            int maxRange = 1;

            // Get active excel worksheet
            Worksheet worksheet = _Active.GetOrAddActiveSheet();

            // add comment
            _ExcelUtil.SetCommentModel(activeCell, string.Format("RENNETOR Sweep\nstudy=\"{0}\"\nversion=\"{1}\"", CurrentStudyTag, _Constants.LiveLinkVersion));

            // Write each parameter sweep row
            for (int i = 0; i < DataGridViewRowCount; i++)
            {
                // Parse the number of parameter values for the current sweep
                // if we have a global expression (parameter in the *comma-separated* values) we need to use the name
                bool exportName = true;
                // An empty value string splits into one empty item, which fails the number test
                // and is therefore written as text.
                string[] valuesArr = values.Split(SweepDataList[i].ParameterValues);
                if (valuesArr.Length > m)
                    m = valuesArr.Length;
                for (int j = 0; j < valuesArr.Length; j++)
                {
                    if (!scientific.IsMatch(valuesArr[j].Trim()))
                    {
                        exportName = false;
                    }
                }
                // Single-cell form: the whole value string goes next to the name. Cells left over
                // from a wider earlier export are cleared up to the first empty one, and the row's
                // Range becomes the name cell.
                if (m > _Constants.SolverSweepMaxElements || !exportName)
                {

                    worksheet.Cells[offset + i, column] = SweepDataList[i].ParameterNames;
                    worksheet.Cells[offset + i, column + 1] = SweepDataList[i].ParameterValues;
                    for (int j = 2; j < _Constants.SolverSweepMaxElements; j++)
                    {
                        if (_RangeUtil.IsEmpty(worksheet.Cells[offset + i, column + j], 1, 1))
                            break;
                        (worksheet.Cells[offset + i, column + j] as Microsoft.Office.Interop.Excel.Range).Value2 = "";
                    }
                    string range = _RangeUtil.Range2String(worksheet.Cells[offset + i, column]);
                    SweepDataList[i].Range = range;
                }
                else
                {
                    // Cell-by-cell form: each number gets its own cell to the right of the name,
                    // so "1;2;3" fills three cells, and the row's Range covers them.
                    worksheet.Cells[offset + i, column] = SweepDataList[i].ParameterNames;
                    Microsoft.Office.Interop.Excel.Range range = null;
                    for (int j = 0; j < valuesArr.Length; j++)
                    {
                        worksheet.Cells[offset + i, column + j + 1] = valuesArr[j];
                        range = _RangeUtil.Union(range, worksheet.Cells[offset + i, column + j + 1]) as Microsoft.Office.Interop.Excel.Range;
                    }
                    // Clears stale cells after the last value, stopping at the first empty cell or
                    // after SolverSweepMaxElements cells.
                    for (int j = valuesArr.Length; j < valuesArr.Length + _Constants.SolverSweepMaxElements; j++)
                    {
                        if (_RangeUtil.IsEmpty(worksheet.Cells[offset + i, column + j + 1], 1, 1))
                            break;
                        (worksheet.Cells[offset + i, column + j + 1] as Microsoft.Office.Interop.Excel.Range).Value2 = "";
                    }
                    // Keep track of the maximum number of parameter values for
                    // frame generation
                    maxRange = (valuesArr.Length > maxRange ? valuesArr.Length : maxRange);
                    string s = _RangeUtil.Range2String(range);
                    SweepDataList[i].Range = s;
                }
                // Export RENNETOR properties
                string tag = GetFeatureTag(SweepDataList[i].SweepType);
                if (tag != "")
                {
                    // default
                    string type = "parameter";
                    // Transient time rows are tagged "time", which matches the id UpdateTable uses
                    // when it searches for a transient feature's first name.
                    if (TransientRowIndices.Contains(i))
                    {
                        type = "time";
                    }
                    _ExcelUtil.SetCommentModel(worksheet.Cells[offset + i, column], string.Format("RENNETOR Sweep Parameter\nstudy=\"{0}\"\nfeature=\"{1}\"\ntype=\"{2}\"\nversion=\"{3}\"", CurrentStudyTag, tag, type, _Constants.LiveLinkVersion));
                }
            }

            // Column headers
            string[] s1 = new string[] { Name, Expressions };
            for (int j = 0; j < s1.Length; ++j)
            {
                worksheet.Cells[row, column + j] = s1[j];
                if (_Settings.Formatting)
                {
                    (worksheet.Cells[row, column + j] as Microsoft.Office.Interop.Excel.Range).Font.Bold = true;
                }
            }
                
                
            // Unset bold formatting
            for (int i = 0; i < DataGridViewRowCount; i++)
            {
                // Applied only when Formatting is on. It covers the name column plus maxRange
                // value columns of each data row.
                for (int j = 0; j < maxRange + 1; j++)
                {
                    if (_Settings.Formatting)
                    {
                        (worksheet.Cells[row + 1 + i, column + j] as Microsoft.Office.Interop.Excel.Range).Font.Bold = false;
                    }
                }
            }

            // Generate border around table
            if (_Settings.Frames)
            {
                // The frame spans the header row plus every data row, and the name column plus
                // maxRange value columns.
                _ExcelUtil.SetFrame(activeCell, this.DataGridViewRowCount + 1, maxRange + 1);
            }
        }

        /// <summary>
        /// Updates the sweep parameter inside the model with the values set in the UI.
        /// 
        /// Only the values that were present when the sweep was exported will be re-set.
        /// </summary>
        public void UpdateSweepParameters()
        {
            CurrentStudyTag = StudyTags[StudyComboBoxSelected];
            string[] tags = _RennetorModelService.Model.study(CurrentStudyTag).feature().tags();

            // Go through all features in the study
            foreach (string t in tags)
            {
                // Features without both arrays never produced rows, so they are left untouched.
                if (!_RennetorModelService.Model.study(CurrentStudyTag).feature(t).hasProperty("pname")
                    || !_RennetorModelService.Model.study(CurrentStudyTag).feature(t).hasProperty("plistarr"))
                    continue;
                string[] names = _RennetorModelService.Model.study(CurrentStudyTag).feature(t).getStringArray("pname");
                // Rebuilt in the model's name order. An entry stays null when no row matches its
                // name, and when several rows match, the last one wins.
                string[] lists = new string[names.Length];
                for (int i = 0; i < names.Length; i++)
                {
                    for (int j = 0; j < DataGridViewRowCount; j++)
                    {
                        string tag = GetFeatureTag(SweepDataList[j].SweepType);
                        // Time rows are excluded, so a model parameter named t is not given the
                        // output-time list.
                        if (t == tag && names[i] == SweepDataList[j].ParameterNames && !TransientRowIndices.Contains(j))
                            lists[i] = SweepDataList[j].ParameterValues;
                    }
                }
                // Set new parameters for the parameter sweep
                _RennetorModelService.Model.study(CurrentStudyTag).feature(t).set("plistarr", lists);

                // Handle the transient parameter sweeps - i.e., also update the "outputtimes"
                if (_RennetorModelService.Model.study(CurrentStudyTag).feature(t).getType().StartsWith("Transient") && TransientRowIndices.Count != 0)
                {
                    foreach (int transientRowIndex in TransientRowIndices)
                    {
                        string tag = GetFeatureTag(SweepDataList[transientRowIndex].SweepType);
                        if (t == tag)
                            _RennetorModelService.Model.study(CurrentStudyTag).feature(t).set("tlist", SweepDataList[transientRowIndex].ParameterValues);
                    }
                }
            }
        }

        /// <summary>
        /// Matches a string with parentheses at the end of the string.
        /// Returns the matched string without the parentheses.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string GetFeatureTag(string str)
        {
            // For example, "Parametric (param1)" gives "param1". Input without a trailing tag of
            // word characters in parentheses, such as "x (a-b)", gives an empty string.
            Regex regexObj = new Regex(@"\((\w+)\)$");
            Match matchResults = regexObj.Match(str);

            if (matchResults.Groups.Count != 2)
                return string.Empty;

            return matchResults.Groups[1].ToString();
        }

    }
}
