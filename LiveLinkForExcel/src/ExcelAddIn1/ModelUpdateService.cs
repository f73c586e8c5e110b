/*
 * Pushes values edited on the sheet back into the linked model, starting from a link cell whose
 * comment holds "RENNETOR" key/value properties. UpdateMain loads that comment into the shared
 * properties parser and dispatches on its kind: functions, single variables, variable lists or
 * parameter tables. Each handler reads cells at fixed offsets from the link cell and writes them
 * through the model service. Parameter tables also check for duplicate names and mark expressions
 * that fail to parse with cell comments. They then re-point a workbook named range at the table
 * and rewrite the link comment. The parser is shared and reassigned by several methods, so its
 * Property must be set just before each Get or GetKind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Rennetor;
using Microsoft.Office.Interop.Excel;
using Util;
using VelteLix;
using Communication;
using LLutil;

namespace ExcelAddIn1
{
    /// <summary>
    /// All helpers are created once in the constructor, so the only mutable state across calls is
    /// the content of the shared properties parser.
    /// </summary>
    public class ModelUpdateService : IModelUpdateService
    {
        readonly IExcelAddinSettings _Settings;
        readonly ICommonServiceBuilder _Builder;
        readonly IRennetorModelService _RennetorModelService;
        IExcelUtil _ExcelUtil;
        readonly IExcelRangeUtil _ExcelRangeUtil;
        readonly IExcelActive _Active;
        IDialogService _Dialog;
        /// <summary>
        /// The one parser instance is reloaded by UpdateMain, UpdateParameters, UpdateVariables and
        /// AddOrUpdateNamedRange; after any of them it holds the comment read last, not the link
        /// comment.
        /// </summary>
        readonly IPropertiesUtil _PropertiesUtil;
        readonly ILocalisationResolver _Localisation;
        readonly IConstants _Constants;
        readonly IDataFormatter _Formatter;
        /// <summary>
        /// Fails fast on the three injected dependencies, then builds every other helper from the
        /// builder; only the formatter is constructed directly.
        /// </summary>
        public ModelUpdateService(ICommonServiceBuilder commonServiceBuilder, 
                                    IRennetorModelService rennetorModelService, 
                                    IExcelAddinSettings settings)
        {
            if (commonServiceBuilder == null) 
                throw new ArgumentNullException("commonServiceBuilder");
            if (rennetorModelService == null) 
                throw new ArgumentNullException("rennetorModelService");
            if (settings == null) 
                throw new ArgumentNullException("settings");

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Settings = settings;
            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Dialog = _Builder.CreateDialogService();
            _PropertiesUtil = _Builder.CreatePropertyUtil();
            _Active = _Builder.CreateExcelActive();
            _Constants = _Builder.CreateConstants();
            _ExcelRangeUtil = _Builder.CreateExcelRangeUtil();
            _Formatter = new DataFormatter();
        }
        /// <summary>
        /// Entry point for one selected cell. A cell with no comment returns early with a message,
        /// so nothing after the check has to handle a null comment.
        /// </summary>
        public void UpdateMain(Range range)
        {
            // Here we get form properties.
            string comment = _ExcelUtil.GetComment(range);
            // Only cells whose comment begins with "RENNETOR" are treated as links. Any other cell
            // gets an informational message and nothing is changed.
            if ((comment == null) || (comment.StartsWith("RENNETOR") == false))
            {
                Debug.WriteLine("No RENNETOR comment found at this location");
                // The message text comes from the localiser by key, so the shown wording depends
                // on the active resource set.
                _Dialog.ShowMessageBox(_Localisation.LocalizeError("No_Link_to_RENNETOR_data_is_found_at_this_location"), 
                "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Here we sort out what we have.
            _PropertiesUtil.Property = comment;
            // A "Model" link changes nothing, and an unknown kind is only written to the debug
            // output, so neither shows the user any message.
            switch (_PropertiesUtil.GetKind())
            {
                case "Model":
                    break;
                case "Function":
                    UpdateFunction(range, _PropertiesUtil);
                    break;
                case "Variables":
                    UpdateVariables(range);
                    break;
                case "Variable":
                    UpdateVariable(range, _PropertiesUtil);
                    break;
                case "Parameters":
                    UpdateParameters(range);
                    break;
                default:
                    Debug.WriteLine("Unknown type: {0}", _PropertiesUtil.GetKind());
                    break;
            }
        }

        /// <summary>
        /// Fills one function feature from the cells right of and below the link cell, with a
        /// layout chosen by the "type" property; an unknown type leaves the feature untouched.
        /// </summary>
        private void UpdateFunction(Range range, IPropertiesUtil property)
        {
            Worksheet aws = _Active.GetActiveSheet();            
            int firstcolnum = range.Column;
            int firstrownum = range.Row;
            string funcname = property.Get("tag");

            FunctionFeature func;
            // Only the first dot splits the tag: "a.b.c" gives func("a") and feature("b.c"), while
            // a tag without a dot goes through GetFunctionFeature instead.
            if (funcname.Contains("."))
            {
                int pos = funcname.IndexOf('.');
                func = _RennetorModelService.Model.func(funcname.Substring(0, pos)).feature(funcname.Substring(pos+1));
            }
            else
                func = _RennetorModelService.GetFunctionFeature(funcname);

            // Every branch reads the active sheet by absolute row and column taken from the link
            // cell's top-left corner, so the link cell must sit at the top of its block.
            switch (property.Get("type"))
            {
                case "Random":
                    // Random uses three cells in the next column, rows +1 to +3: distribution
                    // name, mean and spread.
                    var handle = _ExcelUtil.GetCell(aws, firstrownum + 1, firstcolnum + 1); // uniform, normal
                    var minimum = _ExcelUtil.GetCell(aws, firstrownum + 2, firstcolnum + 1); // mean
                    var maximum = _ExcelUtil.GetCell(aws, firstrownum + 3, firstcolnum + 1); // std/range
                    // The == comparison is ordinal and case-sensitive, so only the exact texts
                    // "normal" or "uniform" write anything; "Normal" leaves the function as it
                    // was.
                    if (handle == "normal")
                    {
                        func.set("type", handle);
                        func.set("mean", minimum);
                        // The same spread cell is stored as normalsigma for a normal distribution
                        // and as uniformrange for a uniform one.
                        func.set("normalsigma", maximum);
                    }
                    if (handle == "uniform")
                    {
                        func.set("type", handle);
                        func.set("mean", minimum);
                        func.set("uniformrange", maximum);
                    }
                    break;
                case "Step":
                    // Step takes six cells in the next column, rows +1 to +6. Each is passed to
                    // set as read, except the on/off cell, which becomes a boolean.
                    var step = _ExcelUtil.GetCell(aws, firstrownum + 1, firstcolnum + 1);
                    var from = _ExcelUtil.GetCell(aws, firstrownum + 2, firstcolnum + 1);
                    var to = _ExcelUtil.GetCell(aws, firstrownum + 3, firstcolnum + 1);
                    var argnc = _ExcelUtil.GetCell(aws, firstrownum + 4, firstcolnum + 1); // on, off
                    var smooth = _ExcelUtil.GetCell(aws, firstrownum + 5, firstcolnum + 1);
                    var ncontder = _ExcelUtil.GetCell(aws, firstrownum + 6, firstcolnum + 1);
                    func.set("location", step);
                    func.set("from", from);
                    func.set("to", to);
                    // Smoothing is switched on by the on/off cell (the fourth row), so it is
                    // active only when that cell reads "on".
                    func.set("smoothactive", argnc == "on");
                    func.set("smooth", smooth);
                    func.set("ncontder", ncontder);
                    break;
                case "Analytic":
                    // The expression is taken from the cell beside the link cell on the same row,
                    // using Range.Text, which is the cell's displayed text rather than its stored
                    // value.
                    string largeExression = ((Range)aws.Cells[firstrownum, firstcolnum + 1]).Text;
                    func.set("expr", largeExression);
                    if (_Settings.Frames)
                    {
                        // The frame spans the link row only, across the link column and the
                        // expression column.
                        _ExcelUtil.SetFrame(range, 1, 2);
                    }
                    break;
                case "Interpolation":
                    // Counts data rows below the link cell until the first blank displayed text,
                    // at most 999. With rows +1 to +3 filled and +4 empty, counter ends at 3.
                    int counter = 0;
                    for (int i = 1; i < 1000; i++)
                    {
                        string dtatmp = ((Range)aws.Cells[firstrownum + i, firstcolnum]).Text;
                        if ((dtatmp == null) || (dtatmp.Trim().Length == 0)) break;
                        counter++;
                    }
                    // With no data rows the function is neither set nor framed.
                    if (counter == 0) return;
                    // Each table row is an x/y pair of displayed texts from the link column and
                    // the column right of it, starting one row below the link cell.
                    string[][] table = new string[counter][];
                    for (int i = 0; i < counter; i++)
                    {
                        table[i] = new string[2];
                        table[i][0] = ((Range)aws.Cells[firstrownum + i + 1, firstcolnum]).Text;
                        table[i][1] = ((Range)aws.Cells[firstrownum + i + 1, firstcolnum + 1]).Text;
                    }
                    func.set("table", table);
                    if (_Settings.Frames)
                    {
                        // Example: three data rows give a frame of 4 rows (link row plus data) by
                        // 2 columns.
                        _ExcelUtil.SetFrame(range, counter+1, 2); 
                    }
                    break;
                default:
                    break;
            }
        }

        /**
         * A more complicated update. We must go through the table entries
         * and try to update the expressions.
         */
        private void UpdateParameters(Range range)
        {
            // Rows are read from just below the link cell and stop at the first row whose name
            // cell shows blank text, or after 1000 rows; count ends as the number of rows read.
            Worksheet aws = _Active.GetOrAddActiveSheet();
            int firstcolnum = range.Column;
            int firstrownum = range.Row;
            int max = 1000;
            // Columns of the table are name, expression and description; rows past count stay
            // null, which the later loops rely on to stop.
            string[,] table = new string[max, 3];
            int count, colcount=0;

            // Collects rows whose expression cell still carries an error comment from an earlier
            // run, each as name, "1" and description.
            List<List<string>> expressionError = new List<List<string>>();

            // The split option is read from the link cell's own comment, which decides whether the
            // sheet has three or four columns.
            _PropertiesUtil.Property = _ExcelUtil.GetComment(range);
            // In split layout the third column, when not blank, is appended in brackets to the
            // expression. A value of 5 with "m" beside it becomes "5[m]", and the description
            // moves to the fourth column.
            if (_PropertiesUtil.Get("split") == "on")
            {
                Debug.WriteLine("split=on");
                colcount = 4;
                for (count = 0; count < max; count++)
                {
                    string dta0 = ((Range)aws.Cells[firstrownum + count + 1, firstcolnum]).Text;
                    if ((dta0 == null) || (dta0.Trim().Length == 0)) break;
                    table[count, 0] = _ExcelUtil.GetCell(aws, firstrownum + count + 1, firstcolnum);
                    var dta2 = _ExcelUtil.GetCell(aws, firstrownum + count + 1, firstcolnum + 2);
                    if (dta2.Trim().Length == 0)
                        table[count, 1] = _ExcelUtil.GetCell(aws, firstrownum + count + 1, firstcolnum + 1);
                    else
                    {
                        Range cell1 = aws.Cells[firstrownum + count + 1, firstcolnum + 1];
                        if (cell1.Comment != null)
                        {
                            // compare beginning of comment with the substring of 
                            // expression error
                            string comment = cell1.Comment.Text();
                            // A comment counts as an earlier error mark when it starts with the
                            // error constant minus its last four characters; RemoveErrorComments
                            // uses the same prefix test.
                            string expressionErrorConstant = _Constants.ParameterExpressionError.Substring(0, _Constants.ParameterExpressionError.Count() - 4);
                            if (comment.StartsWith(expressionErrorConstant))
                            {
                                // Now get the parameter and how it reads, store it away.
                                List<string> ll = new List<string>();
                                ll.Add(_ExcelUtil.GetCell(aws, firstrownum + count + 1, firstcolnum));
                                // A flagged parameter is queued with the expression "1" and its
                                // description, and these queued rows are placed ahead of the full
                                // table later.
                                ll.Add("1");
                                ll.Add(_ExcelUtil.GetCell(aws, firstrownum + count + 1, firstcolnum + 3));
                                expressionError.Add(ll);
                            }
                        }
                        table[count, 1] = String.Format("{0}[{1}]", _ExcelUtil.GetCell(aws, firstrownum + count + 1, firstcolnum + 1), dta2);
                    }
                    table[count, 2] = _ExcelUtil.GetCell(aws, firstrownum + count + 1, firstcolnum + 3);
                }
            }
            else
            {
                Debug.WriteLine("split=off");
                // Without split, name, expression and description are taken from three adjacent
                // columns as they stand.
                colcount = 3;
                for (count = 0; count < max; count++)
                {
                    string dta0 = ((Range)aws.Cells[firstrownum + count + 1, firstcolnum]).Text;
                    if ((dta0 == null) || (dta0.Trim().Length == 0)) break;
                    for (int i = 0; i < 3; i++)
                        table[count, i] = _ExcelUtil.GetCell(aws, firstrownum + count + 1, firstcolnum + i);
                }
            }

            #region check for duplicates
            // Avoid adding duplicates.
            List<string> duplicates = new List<string>();
            // The first occurrence of each name goes into the set, and each later occurrence is
            // listed. Names a, b, a, a give the list "a, a".
            HashSet<string> p = new HashSet<string>();

            for (int i = 0; i < count; i++)
            {
                if (p.Contains(table[i, 0]) == true)
                {
                    duplicates.Add(table[i, 0]);
                }
                else
                {
                    p.Add(table[i, 0]);
                }
            }

            if (duplicates.Count > 0)
            {
                string messages = String.Format("{0}: {1}", _Localisation.LocalizeError("The_following_parameter_names_are_duplicated"), String.Join(", ", duplicates));
                // Cancel stops before anything is written to the model; OK goes on with every row,
                // duplicates included.
                _Dialog.ShowMessageBox(messages, 
                    "RENNETOR", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation);
                // The dialog service exposes the button pressed as a property, so it is read right
                // after ShowMessageBox returns.
                if (_Dialog.MessageBoxDialogResult == DialogResult.Cancel)
                    return;
            }
            #endregion


            // Important. Repeat this while keeping the previously problematic
            // parameters. (Possibly) update the expressions.
            if (expressionError.Count > 0)
            {
                // The scan runs over all 1000 rows, but rows past count are null and
                // IsNullOrWhiteSpace skips them, so only rows read from the sheet are appended.
                for (int i = 0; i < max; i++)
                {
                    if (string.IsNullOrWhiteSpace(table[i, 0]) == false)
                    {
                        List<string> l = new List<string>();
                        l.Add(table[i, 0]);
                        l.Add(table[i, 1]);
                        l.Add(table[i, 2]);
                        expressionError.Add(l);
                    }
                }

                // I need to convert from a list of strings back to string[,]
                string[,] table2 = new string[expressionError.Count, 3];
                
                // The nested lists are copied into a rectangular array because UpdateParamTable
                // takes string[,]. Its row count is the number of flagged entries plus the number
                // of named rows.
                for(int i=0;i<expressionError.Count;i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        table2[i, j] = expressionError[i][j];
                    }
                }
                // After this swap, flagged entries come first and the full table follows, so
                // flagged names appear twice. UpdateParamTable reads every row of the new table.
                table = table2;
            }
            // if there were errors
            // need to pass along the cells that don't work anymore.

            // Now update the parameters in the table with the values from the spreadsheet
            UpdateParamTable(_RennetorModelService, table, range, count) ;

            // The frame covers the link row plus count data rows, and is three or four columns
            // wide depending on the split layout.
            if (_Settings.Frames)
            {
                _ExcelUtil.SetFrame(range, count + 1, colcount); // it was one row above after all
            }
        }

        /**
         *  Update variables 
         */
        private void UpdateVariables(Range range)
        {
            // Walks down from the row under the link cell. It updates each row whose comment has
            // kind "Variable" with that row's own tag, and stops at the first row with no comment
            // or another kind.
            Worksheet aws = _Active.GetOrAddActiveSheet();
            int firstcolnum = range.Column;
            int firstrownum = range.Row;
            int count = 1;
            while (true)
            {
                var comment = _ExcelUtil.GetComment((Range)aws.Cells[firstrownum + count, firstcolnum]);
                if ((comment == null) || (comment == "")) break;
                // Each row's comment replaces the parser content, so after the loop the parser
                // holds the last comment read.
                _PropertiesUtil.Property = comment;
                if (_PropertiesUtil.GetKind() != "Variable") break;
                DoUpdateVariable(aws, _PropertiesUtil.Get("tag"), firstrownum + count, firstcolnum);
                count++;
            }
            // count starts at 1 and ends one past the last variable row. Two variable rows give
            // count 3, a frame of the link row plus both rows, three columns wide.
            if (_Settings.Frames)
            {
                _ExcelUtil.SetFrame(range, count, 3);
            }
        }

        /// <summary>
        /// Updates the single variable on the link row itself, using the tag from the link comment
        /// already loaded into props.
        /// </summary>
        private void UpdateVariable(Range range, IPropertiesUtil props)
        {
            Worksheet aws = _Active.GetOrAddActiveSheet();
            int firstcolnum = range.Column;
            int firstrownum = range.Row;
            string tag = props.Get("tag");
            DoUpdateVariable(aws, tag, firstrownum, firstcolnum);
        }

        /// <summary>
        /// removes comments that we generate with this program.
        /// </summary>
        /// <param name="range">the range containing the 
        /// expressions in the comments.</param>
        /// <param name="nrows">the number of expression 
        /// rows generated</param>
        private void RemoveErrorComments(Range range, int nrows)
        {
            // take a specific range and see if their comments match
            // those we stipulate
            Debug.Assert(range != null, "range != null");
            
            // Same prefix rule as in UpdateParameters: the error constant without its last four
            // characters.
            string expressionErrorConstant = 
                _Constants.ParameterExpressionError.Substring(0, _Constants.ParameterExpressionError.Count() - 4);

            // The bound is inclusive, so nrows + 1 cells are checked: the link row and each data
            // row, in the column right of the link cell.
            for (int i = 0; i <= nrows; i++)
            {
                Range comment_range = range.Offset[i, 1];

                // comment_range == null when user deletes range
                if (comment_range != null
                    && comment_range.Comment != null
                    && (comment_range.Comment.Text().StartsWith(expressionErrorConstant)))
                {
                    // Only comments matching the prefix are removed; any other comment on these
                    // cells is kept.
                    comment_range.ClearComments();
                }
            }
        }
        /// <summary>
        /// add comments where they are expected.
        /// </summary>
        /// <remarks>
        /// This is the corollary to RemoveErrorComments.
        /// </remarks>
        /// <param name="range">Range of expressions we use to generate comments.</param>
        /// <param name="nrows">Number of expressions we have in the range.</param>
        private void AddErrorComments(List<string> expressionError, Range range, int nrows)
        {
            // For each failing expression, a comment is built by formatting the error constant
            // with the expression text. The comment goes on the cell that GetExpressionRange finds
            // within nrows rows; an expression it cannot find gets no comment.
            Debug.Assert(range != null, "range != null");
            // Set the comments at the particular cells.
            for (int i = 0; i < expressionError.Count; i++)
            {
                var errorBody = String.Format(_Constants.ParameterExpressionError, expressionError[i]);
                // add comment to the cell with the expression error
                var expressionRange = _ExcelRangeUtil.GetExpressionRange(range, expressionError[i], nrows);

                // it must exist.
                if (expressionRange != null)
                {
                    if (expressionRange.Comment != null)
                    {
                        // Excel's AddComment fails on a cell that already has a comment, so the
                        // old one is cleared first.
                        expressionRange.ClearComments();
                    }
                    expressionRange.AddComment(errorBody);
                }
            }
        }

        /// <summary>
        /// Update the parameter table within the Model.
        /// </summary>
        /// <param name="paramsTable">data for the update</param>
        /// <param name="range">range in Excel where the parameters reside</param>
        /// <param name="nrows">the number of parameter rows in the sheet.</param>
        private void UpdateParamTable(IRennetorModelService rennetorModelService, string[,] paramsTable, Range range, int nrows)
        {
            // This text is shown only if no row fails, which never happens, because the dialog is
            // raised only when a row has failed and replaced it.
            string preamble = "There was a problem parsing the following expressions: ";

            List<string> errors = new List<string>();

            bool hasErrors = false;

            #region update the paramters
            // Each row is set on its own, so one failing row does not stop the rows after it. If
            // several rows fail, the preamble kept is that of the last failure, and the error
            // lists of all failures are gathered together.
            for (int i = 0; i < paramsTable.GetLength(0) && (i < nrows || paramsTable[i, 0] != null); i++)
            {
                try
                {
                    // A null expression or description is sent as an empty string; the name is
                    // sent as read.
                    rennetorModelService.Model.param().set(paramsTable[i, 0], paramsTable[i, 1] ?? "");
                    rennetorModelService.Model.param().descr(paramsTable[i, 0], paramsTable[i, 2] ?? "");
                }
                catch (RallaVik.CsServerException csEx)
                {
                    Debug.WriteLine(string.Format("UpdateParamTable threw a CsServerException: {0} : {1}", csEx.MessageResource, csEx.Message));
                    hasErrors = true;
                    // The resolver turns the server exception into the localised preamble and the
                    // list of expressions that failed to parse.
                    ExceptionInfoResolver e = new ExceptionInfoResolver(_Localisation);
                    preamble = e.GetCsServerExceptionMessage(csEx);
                    errors.AddRange(e.GetErrorExpressions(csEx));

                }
            }
            #endregion

            #region error highlighting / updating
            // Flush all of the comment flags
            RemoveErrorComments(range, nrows);

            // Old error marks are removed before new ones are added, so a row that now parses
            // loses its mark and a row that still fails gets a fresh one.
            if (hasErrors == true)
            {
                AddErrorComments(errors, range, nrows);
                _Dialog.ShowErrorDialog(preamble);               
            }
            #endregion

            #region update
            // Update the named range.
            string startrange = range.Address[XlReferenceStyle.xlA1, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing];
            // The end corner lies nrows rows down and three columns right of the link cell. A link
            // at B2 with 4 data rows gives E6, so the named span is B2:E6.
            Range endrange_range = (Range)range.Offset[nrows, 3];
            string endrange = endrange_range.Address[XlReferenceStyle.xlA1, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing];

            string nameOfNamedRange;

            // The name is chosen or created first, and then pointed at the current span, which may
            // have grown or shrunk since the last update.
            nameOfNamedRange = AddOrUpdateNamedRange(range, startrange, endrange);
            UpdateReferredRange(nameOfNamedRange, startrange, endrange);

            string namedProps;
            // Whether or not to split the value based on a value
            if (_Settings.SplitValue)
            {
                // The rewritten link comment takes its split option from the add-in settings, not
                // from the comment read at the start.
                namedProps = "RENNETOR Parameters\ntype=all\nsplit=on";
            }
            else
            {
                namedProps = "RENNETOR Parameters\ntype=all\nsplit=off";
            }

            _ExcelUtil.SetCommentModel(range, namedProps, nameOfNamedRange, startrange, endrange, "yes");
            #endregion
        }

        /// <summary>
        /// Finds the workbook name with this exact name. If its target cannot be resolved, or
        /// differs from "start:end", Names.Add with the same name re-points it to the new span on
        /// the active sheet.
        /// </summary>
        private void UpdateReferredRange(string nameOfNamedRange, string startRange, string endRange)
        {
            try
            {
                Workbook workbook = _Active.GetActiveWorkbook();
                Worksheet worksheet = _Active.GetOrAddActiveSheet();
                Names names = workbook.Names;
                string valueOfNamedRange = String.Format("{0}:{1}", startRange, endRange);
                foreach (Name name in names)
                {
                    if (name.Name.Equals(nameOfNamedRange))
                    {
                        // check whether we need to update.
                        Range prevInfo = null;
                        _ExcelRangeUtil.TryGetNameRefersToRange(name, out prevInfo);
                        if ((prevInfo == null) || (valueOfNamedRange != prevInfo.Address[Type.Missing, Type.Missing, XlReferenceStyle.xlA1, Type.Missing, Type.Missing]))
                        {
                            Range range = worksheet.Range[startRange, endRange];
                            string nameItem = name.Name;
                            names.Add(nameItem, range);
                        }
                    }
                }
            }
            #region error handler
            catch (Exception e)
            {
                // Any failure is only written to the debug output, so the name keeps its earlier
                // target and the caller goes on.
                Debug.WriteLine(e);
            }
            #endregion
        }

        /// <summary>
        /// Add or update an already existing named range
        /// </summary>
        private string AddOrUpdateNamedRange(Range range, string startRange, string endRange)
        {
            // The link comment is expected to be non-null here; UpdateMain has already returned
            // early for cells without one.
            Debug.Assert(!String.IsNullOrEmpty(startRange), "!String.IsNullOrEmpty(startrange)");
            Debug.Assert(!String.IsNullOrEmpty(endRange), "!String.IsNullOrEmpty(endrange)");

            string comment = _ExcelUtil.GetComment(range);
            string nameOfNamedRange = string.Empty;
            Workbook workbook = _Active.GetActiveWorkbook();
            Worksheet worksheet = _Active.GetOrAddActiveSheet();

            if (!comment.Contains("namedrange"))
            {
                // A link without a "namedrange" property gets a new name, built from the
                // configured prefix, covering the table's current span.
                nameOfNamedRange = _ExcelRangeUtil.CreateNameForRange(workbook, _Constants.NameRangePrefix);
                // There was no named range 
                Names names = workbook.Names;
                Range parameterRange = worksheet.Range[startRange, endRange];
                names.Add(nameOfNamedRange, parameterRange);
            }
            else
            {
                // there is a "namedrange"
                _PropertiesUtil.Property = comment;
                // An existing name is kept unless more than one parameter link on the sheet
                // carries it. In that case a new name is created so each table is named
                // separately.
                nameOfNamedRange = _PropertiesUtil.Get("namedrange");
                // here we count how many parameter links use this named range.

                // the Parameters are always on the first column. 
                Range[] borderLinks = _ExcelUtil.GetLinkCells(worksheet);
                Range[] paramLinks = _ExcelUtil.GetParameterLinks(borderLinks);

                int counter = 0;
                foreach (var link in paramLinks)
                {
                    var linkComment = _ExcelUtil.GetComment(link);
                    IPropertiesUtil prop = new PropertiesUtil(linkComment);
                    var nameRange = prop.Get("namedrange");

                    // Each parameter link found on the sheet is parsed with its own parser
                    // instance, which leaves the shared one holding this link's comment.
                    if (nameRange.Equals(nameOfNamedRange))
                    {
                        counter++;
                    }
                }

                // We found more than one instance of the same thing.
                // We make a new one.
                if (counter > 1)
                {
                    nameOfNamedRange = _ExcelRangeUtil.CreateNameForRange(workbook, _Constants.NameRangePrefix);
                    Range parameterRange = worksheet.Range[startRange, endRange];
                    Names names = workbook.Names;
                    names.Add(nameOfNamedRange, parameterRange);
                }
            }

            // An existing name kept here may still point at an old span; UpdateReferredRange
            // re-points it afterwards.
            return nameOfNamedRange;
        }

        /// <summary>
        /// Reads name, value and third-column text from three adjacent cells using Value2, the raw
        /// cell value, and writes them to the variable set named by tag.
        /// </summary>
        private void DoUpdateVariable(Worksheet aws, string tag, int rownum, int colnum)
        {
            string vname = _Formatter.ObjectToString(((Range)aws.Cells[rownum, colnum]).Value2);
            object expr = ((Range)aws.Cells[rownum, colnum + 1]).Value2; // expression, or value
            string unit = _Formatter.ObjectToString(((Range)aws.Cells[rownum, colnum + 2]).Value2); // comment
            // An empty cell gives null and is skipped; text is set as a string and numbers as
            // double. Any other value type matches no case and is ignored.
            switch (expr)
            {
                case null: break;
                case string str:
                    _RennetorModelService.Model.variable(tag).set(vname, str, unit);
                    break;
                case double dbl:
                    _RennetorModelService.Model.variable(tag).set(vname, dbl, unit);
                    break;
            }
        }
    } //EOC 
} // EON */
