/*
 * Pushes the contents of a linked block on the active sheet back into the model held by the model
 * service. The block is found through a comment on its anchor cell that begins with "RENNETOR".
 * UpdateMain parses that comment into the shared property helper and dispatches on its kind to the
 * function, variables, variable or parameter update. Parameter updates read rows until the first
 * blank name, check for duplicate names and send each row to the model. They then mark rows that
 * failed to parse with cell comments, keep a workbook named range over the block and rewrite the
 * anchor comment. The property helper is shared state: each method overwrites its Property before
 * reading from it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    using Excel = Microsoft.Office.Interop.Excel;

    public class ModelUpdateService : IModelUpdateService
    {
        /// <summary>
        /// Every collaborator except the formatter is created by this builder in the constructor,
        /// so a subclass of the builder decides the concrete behaviour.
        /// </summary>
        private readonly ICoreServiceBuilder _Builder;
        private readonly IRennetorModelService _RennetorModelService;
        private IExcelUtilCore _ExcelUtil;
        private readonly IExcelRangeUtilCore _ExcelRangeUtil;
        
        
        private readonly IExcelActive _Active;
        private IDialogService _Dialog;

        
        /// <summary>
        /// One parser is shared by all methods. UpdateMain passes this same instance to
        /// UpdateFunction and UpdateVariable, and UpdateVariables reassigns it for each row, so it
        /// holds whatever comment was assigned last.
        /// </summary>
        private readonly IPropertiesUtil _PropertiesUtil;
        private readonly Util.ILocalisationResolver _Localisation;
        private readonly IConstants _Constants;
        /// <summary>
        /// Built directly rather than through the builder. It joins values with units and turns
        /// cell values into text.
        /// </summary>
        private readonly IDataFormatter _Formatter = new DataFormatter();
        private readonly IRennetorModelFunction _Function;

        /// <summary>
        /// Decides whether frames are drawn around blocks after they are read, passed to each
        /// update method from UpdateMain.
        /// </summary>
        private readonly bool _SetFrames;
        /// <summary>
        /// Passed to SetCommentModel as the skeleton when the anchor comment of a parameter block
        /// is rewritten.
        /// </summary>
        private readonly string _ParameterCommentSkeleton;

        /// <summary>
        /// Throws ArgumentNullException only for the builder and the model service. The remaining
        /// collaborators are taken from the builder without null checks.
        /// </summary>
        public ModelUpdateService(ICoreServiceBuilder coreServiceBuilder, IRennetorModelService rennetorModelService, bool setFrames, bool parameterSplitValue)
        {
            if (coreServiceBuilder == null)
                throw new ArgumentNullException("coreServiceBuilder");

            if (rennetorModelService == null) 
                throw new ArgumentNullException("rennetorModelService");

            this._Builder = coreServiceBuilder;
            this._RennetorModelService = rennetorModelService;
            this._SetFrames = setFrames;

            // The two skeletons differ only in split=on or split=off. UpdateParameters reads the
            // "split" property of a block's comment to pick the six-column or four-column layout.
            this._ParameterCommentSkeleton = parameterSplitValue
                ? "RENNETOR Parameters\ntype=all\nsplit=on"
                : "RENNETOR Parameters\ntype=all\nsplit=off";

            // The resolver is created once here, using the builder's language at construction
            // time.
            this._Localisation = this._Builder.CreateLocalisationResolver(this._Builder.CurrentLanguage);


            this._ExcelUtil = this._Builder.CreateExcelUtilCore();
            this._Dialog = this._Builder.CreateDialogService();

            this._PropertiesUtil = this._Builder.CreatePropertyUtil(); 
            this._Active = this._Builder.CreateExcelActive();
            this._Constants = this._Builder.CreateConstants();
            this._ExcelRangeUtil = this._Builder.CreateExcelRangeUtilCore();
            // The function helper is bound to the same model service that the other updates write
            // to.
            this._Function = this._Builder.CreateRennetorModelFunction(_RennetorModelService);
        }

        public virtual void UpdateMain(Excel.Range range)
        {
            // Both a missing comment and a non-RENNETOR comment lead to the same message and an
            // early return.
            string comment = _ExcelUtil.GetComment(range);
            // Only comments starting with "RENNETOR" mark a linked block. Anything else is
            // reported and leaves the sheet untouched.
            if (comment == null || !comment.StartsWith("RENNETOR"))
            {
                Debug.WriteLine("No RENNETOR comment found at this location");
                _Dialog.ShowMessageBox(_Localisation.LocalizeError("No_Link_to_RENNETOR_data_is_found_at_this_location"), "RENNETOR",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                return;
            }

            // The property helper must be loaded before GetKind, because the kind is parsed from
            // the current Property text.
            _PropertiesUtil.Property = comment;
            switch (_PropertiesUtil.GetKind())
            {
                // A "Model" block is recognised but nothing is written back for it.
                case "Model":
                    break;
                case "Function":
                    UpdateFunction(range, _PropertiesUtil, _SetFrames);
                    break;
                case "Variables":
                    UpdateVariables(range, _SetFrames);
                    break;
                case "Variable":
                    UpdateVariable(range, _PropertiesUtil);
                    break;
                case "Parameters":
                    UpdateParameters(range, _SetFrames);
                    break;
                default:
                    // An unknown kind is only written to debug output, without any dialog for the
                    // user.
                    Debug.WriteLine("Unknown type: {0}", _PropertiesUtil.GetKind());
                    break;
            }
        }

        /// <summary>
        /// Cells are read from the active sheet at offsets from the row and column of the range, so
        /// the range is expected to lie on that sheet. The "type" property picks which cells below
        /// or beside the anchor are read.
        /// </summary>
        protected virtual void UpdateFunction(Excel.Range range, IPropertiesUtil property, bool setFrame)
        {
            Excel.Worksheet aws = _Active.GetActiveSheet();

            int colnum = range.Column;
            int rownum = range.Row;

            string tag = property.Get("tag");

            VelteLix.FunctionFeature func;
            // When the tag has a dot, the text before the first dot names the function and the
            // rest names the feature. For example, "f1.a.b" gives function "f1" and feature "a.b".
            if (tag.Contains('.'))
            {
                //For Variable
                var dotIndex = tag.IndexOf('.');
                var f = tag.Substring(0, dotIndex);
                var ftag = tag.Substring(dotIndex + 1);

                func = _RennetorModelService.Model.func(f).feature(ftag);
            }
            else
            {
                //For Function
                func = _Function.GetFunctionFeature(tag);
            }

            switch (property.Get("type"))
            {
                // Three rows under the anchor, one column to the right, hold the distribution
                // type, the mean and the spread. The spread goes to normalsigma or uniformrange
                // depending on the type. Any type text other than exactly "normal" or "uniform"
                // leaves the feature unchanged.
                case "Random":
                    string rand_t = _ExcelUtil.GetCell(aws, rownum + 1, colnum + 1);
                    string rand_mean = _ExcelUtil.GetCell(aws, rownum + 2, colnum + 1);
                    string rand_sigma = _ExcelUtil.GetCell(aws, rownum + 3, colnum + 1);

                    if (rand_t == "normal")
                    {
                        func.set("type", rand_t);
                        func.set("mean", rand_mean);
                        func.set("normalsigma", rand_sigma);

                    }
                    if (rand_t == "uniform")
                    {
                        func.set("type", rand_t);
                        func.set("mean", rand_mean);
                        func.set("uniformrange", rand_sigma);
                    }
                    break;

                // Six rows under the anchor, one column right, are read in a fixed order:
                // location, from, to, smoothing flag, smooth value and ncontder.
                case "Step":
                    string step_how = _ExcelUtil.GetCell(aws, rownum + 1, colnum + 1);
                    string step_from = _ExcelUtil.GetCell(aws, rownum + 2, colnum + 1);
                    string step_to = _ExcelUtil.GetCell(aws, rownum + 3, colnum + 1);
                    string step_smoothtype = _ExcelUtil.GetCell(aws, rownum + 4, colnum + 1);
                    string step_stepheight = _ExcelUtil.GetCell(aws, rownum + 5, colnum + 1);
                    string step_contder = _ExcelUtil.GetCell(aws, rownum + 6, colnum + 1);

                    func.set("location", step_how);
                    func.set("from", step_from);
                    func.set("to", step_to);
                    // The smoothing flag is taken from the fourth row.
                    func.set("smoothactive", step_smoothtype == "on");
                    func.set("smooth", step_stepheight);
                    func.set("ncontder", step_contder);

                    break;

                case "Analytic":
                    // The expression is taken from the displayed Text of the cell right of the
                    // anchor on the same row, so it reflects cell formatting rather than the raw
                    // value.
                    string parseFunctionExpr = ((Excel.Range)aws.Cells[rownum, colnum + 1]).Text;
                    func.set("expr", parseFunctionExpr);

                    if (setFrame)
                        _ExcelUtil.SetFrame(range, 1, 2);

                    break;

                case "Interpolation":
                    int numargs = 0;
                    // Counts the rows under the anchor whose displayed text is non-blank, stopping
                    // at the first blank and looking at no more than 999 rows.
                    for (int i = 1; i < 1000; i++)
                    {
                        string s = ((Excel.Range)aws.Cells[rownum + i, colnum]).Text;
                        if (s == null || s.Trim().Length == 0)
                            break;

                        numargs += 1;
                    }

                    // With no rows, the method returns before setting the table or drawing a
                    // frame.
                    if (numargs == 0)
                        return;

                    // Each row becomes an (argument, value) pair from the anchor column and the
                    // column to its right. For example, three filled rows give a 3×2 table and a
                    // frame of 4 rows by 2 columns.
                    string[][] intpTable = new string[numargs][];
                    for (int i = 0; i < numargs; i++)
                    {
                        intpTable[i] = new string[2];
                        intpTable[i][0] = ((Excel.Range)aws.Cells[rownum + i + 1, colnum]).Text;
                        intpTable[i][1] = ((Excel.Range)aws.Cells[rownum + i + 1, colnum + 1]).Text;
                    }

                    func.set("table", intpTable);

                    if (setFrame)
                        _ExcelUtil.SetFrame(range, numargs + 1, 2);

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rows are read under the anchor until the first blank name cell. Each row is stored as
        /// name, value expression and description in a fixed 1000-row table, and sizeOfGrid ends as
        /// the number of rows read.
        /// </summary>
        protected virtual void UpdateParameters(Excel.Range range, bool setFrames)
        {
            Excel.Worksheet aws = _Active.GetOrAddActiveSheet();
            int colnum = range.Column;
            int rownum = range.Row;

            int maxNumberOfParams = 1000;
            string[,] paramsTable = new string[maxNumberOfParams, 3];
            List<List<string>> wronglyUnitsParams = new List<List<string>>();
            int sizeOfGrid;

            int totalNumberOfColumns = 0;
            // The comment is read again from the range, so the split setting comes from the block
            // itself and not from this service's skeleton.
            _PropertiesUtil.Property = _ExcelUtil.GetComment(range);
            if (_PropertiesUtil.Get("split") == "on")
            {
                Debug.WriteLine("split=on");
                // In split layout, the row holds the name in the anchor column, then the value,
                // the unit and the description in the next three columns. Six columns are framed
                // and named.
                totalNumberOfColumns = 6;
                for (sizeOfGrid = 0; sizeOfGrid < maxNumberOfParams; sizeOfGrid++)
                {
                    string nameText = ((Excel.Range)aws.Cells[rownum + sizeOfGrid + 1, colnum]).Text;
                    if (nameText == null || nameText.Trim().Length == 0)
                        break;

                    paramsTable[sizeOfGrid, 0] = _ExcelUtil.GetCell(aws, rownum + sizeOfGrid + 1, colnum);

                    string unit = _ExcelUtil.GetCell(aws, rownum + sizeOfGrid + 1, colnum + 2);
                    // When the unit is blank, the value cell is sent as is.
                    if (unit.Trim().Length == 0)
                        paramsTable[sizeOfGrid, 1] = _ExcelUtil.GetCell(aws, rownum + sizeOfGrid + 1, colnum + 1);
                    else
                    {
                        Excel.Range paramTableCell = aws.Cells[rownum + sizeOfGrid + 1, colnum + 1];
                        if (paramTableCell.Comment != null)
                        {
                            string cellComment =
                                paramTableCell.Comment.Text(Type.Missing, Type.Missing, Type.Missing);

                            // Dropping the last four characters of the error template leaves the
                            // fixed prefix shared by every comment that AddErrorComments writes.
                            // Comments that start with it can be recognised here and in
                            // RemoveErrorComments.
                            var parameterErrorComment = _Constants.ParameterExpressionError.Substring(0, _Constants.ParameterExpressionError.Count() - 4);
                            // This check only runs for rows with a non-blank unit. Such a row is
                            // recorded as name, "1" and description, so that it is sent first with
                            // a plain value.
                            if (cellComment.StartsWith(parameterErrorComment))
                            {
                                var wronglyFormattedParamPair = new List<string>();

                                wronglyFormattedParamPair.Add(_ExcelUtil.GetCell(aws, rownum + sizeOfGrid + 1, colnum));
                                wronglyFormattedParamPair.Add("1");
                                wronglyFormattedParamPair.Add(_ExcelUtil.GetCell(aws, rownum + sizeOfGrid + 1, colnum + 3));


                                wronglyUnitsParams.Add(wronglyFormattedParamPair);
                            }
                        }

                        var expression = _ExcelUtil.GetCell(aws, rownum + sizeOfGrid + 1, colnum + 1);
                        // Value and unit are combined as "value[unit]". For example, "2.5" with
                        // "mm" gives "2.5[mm]".
                        string expressionWithUnits = string.Format("{0}[{1}]", expression, unit);
                    
                        string[] valueAndUnit = _Formatter.GetValueAndUnit(expressionWithUnits);

                        // If the formatter finds no unit part in the combined text, the bare
                        // expression is sent instead.
                        if (string.IsNullOrWhiteSpace(valueAndUnit[1]))
                            expressionWithUnits = expression;
                    
                        paramsTable[sizeOfGrid, 1] = expressionWithUnits;
                    }

                    paramsTable[sizeOfGrid, 2] = _ExcelUtil.GetCell(aws, rownum + sizeOfGrid + 1, colnum + 3);
                }
            }
            else
            {
                Debug.WriteLine("split=off");
                // Without split, the name, value and description lie in three adjacent cells, and
                // the block spans four columns.
                totalNumberOfColumns = 4;

                for (sizeOfGrid = 0; sizeOfGrid < maxNumberOfParams; sizeOfGrid++)
                {
                    string nameText = ((Excel.Range)aws.Cells[rownum + sizeOfGrid + 1, colnum]).Text;
                    if (nameText == null || nameText.Trim().Length == 0)
                        break;

                    for (int i = 0; i < 3; i++)
                        paramsTable[sizeOfGrid, i] = _ExcelUtil.GetCell(aws, rownum + sizeOfGrid + 1, colnum + i);
                }
            }

            // A name is reported once for each repeat after its first occurrence, so a name that
            // appears three times is listed twice.
            List<string> duplicatedParams = new List<string>();
            HashSet<string> parameterNames = new HashSet<string>();
            for (int i = 0; i < sizeOfGrid; i++)
            {
                if (parameterNames.Contains(paramsTable[i, 0]))
                    duplicatedParams.Add(paramsTable[i, 0]);
                else
                    parameterNames.Add(paramsTable[i, 0]);
            }

            if (duplicatedParams.Count > 0)
            {
                var errorMessage = string.Format("{0}: {1}", _Localisation.LocalizeError("The_following_parameter_names_are_duplicated"), String.Join(", ", duplicatedParams));
                _Dialog.ShowMessageBox(errorMessage,
                    "RENNETOR",  System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation);

                // Cancel stops the update before anything reaches the model. OK carries on with
                // every row, duplicates included.
                if (_Dialog.MessageBoxDialogResult == System.Windows.Forms.DialogResult.Cancel)
                    return;
            }

            if (wronglyUnitsParams.Count > 0)
            {
                // All 1000 slots are scanned, but slots past sizeOfGrid stay null and are skipped
                // by the blank check, so only rows read from the sheet are appended. For example,
                // two flagged rows among five give seven entries.
                for (int i = 0; i < maxNumberOfParams; i++)
                {
                    if (String.IsNullOrWhiteSpace(paramsTable[i, 0]))
                        continue;

                    var unitParamCorrection = new List<string>();
                    unitParamCorrection.Add(paramsTable[i, 0]);
                    unitParamCorrection.Add(paramsTable[i, 1]);
                    unitParamCorrection.Add(paramsTable[i, 2]);


                    wronglyUnitsParams.Add(unitParamCorrection);
                }

                // The rebuilt table can be longer than sizeOfGrid. UpdateParamTable sends all of
                // its entries, the flagged rows (value "1") first and then every sheet row, while
                // sizeOfGrid still sets the size of the block on the sheet.
                string[,] newParamsTable = new string[wronglyUnitsParams.Count, 3];
                for (int i = 0; i < wronglyUnitsParams.Count; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        newParamsTable[i, j] = wronglyUnitsParams[i][j];
                    }
                }

                paramsTable = newParamsTable;
            }

            // nrows is always the number of sheet rows, even when the table was rebuilt with more
            // entries.
            UpdateParamTable(_RennetorModelService, _ParameterCommentSkeleton, paramsTable, range, sizeOfGrid, totalNumberOfColumns);

            // The frame adds one row for the anchor above the parameter rows.
            if (setFrames)
                _ExcelUtil.SetFrame(range, sizeOfGrid + 1, totalNumberOfColumns);

        }

        /// <summary>
        /// Walks down from the row under the anchor while each cell in the anchor column has a
        /// comment of kind "Variable". It stops at the first empty comment or a different kind.
        /// </summary>
        protected virtual void UpdateVariables(Excel.Range range, bool setFrame)
        {
            Excel.Worksheet aws = _Active.GetOrAddActiveSheet();
            int colnum = range.Column;
            int rownum = range.Row;

            int k = 1;
            while (true)
            {
                string comment = _ExcelUtil.GetComment((Excel.Range)aws.Cells[rownum + k, colnum]);
                if (comment == null || comment == "")
                    break;

                _PropertiesUtil.Property = comment;
                if (_PropertiesUtil.GetKind() != "Variable")
                    break;

                DoUpdateVariable(aws, _PropertiesUtil.Get("tag"), rownum + k, colnum);
                k++;
            }

            // k ends one past the last row updated, so the frame spans the anchor plus the
            // variable rows. For example, two variables give k = 3 and a frame of 3 rows by 3
            // columns.
            if (setFrame)
            {
                _ExcelUtil.SetFrame(range, k, 3);
            }
        }

        /// <summary>
        /// Handles a single variable row, where the anchor row itself holds the name, the value and
        /// the description.
        /// </summary>
        protected virtual void UpdateVariable(Excel.Range range, IPropertiesUtil props)
        {
            Excel.Worksheet aws = _Active.GetOrAddActiveSheet();
            int colnum = range.Column;
            int rownum = range.Row;

            string tag = props.Get("tag");

            DoUpdateVariable(aws, tag, rownum, colnum);
        }

        /// <summary>
        /// Looks at the cell one column right of the anchor on each of the nrows rows below it.
        /// Only comments that begin with the parse-error prefix are cleared, and other comments are
        /// left in place.
        /// </summary>
        protected virtual void RemoveErrorComments(Excel.Range range, int nrows)
        {
            System.Diagnostics.Debug.Assert(range != null, "range != null");

            var parameterErrorComment = _Constants.ParameterExpressionError.Substring(0, _Constants.ParameterExpressionError.Count() - 4);
            for(int i = 1; i <= nrows;i++)
            {
                Excel.Range offsetedRange = range.Offset[i, 1];
                if (offsetedRange == null || offsetedRange.Comment == null)
                    continue;

                
                if (offsetedRange.Comment.Text(System.Reflection.Missing.Value, Type.Missing, Type.Missing).StartsWith(parameterErrorComment))
                {
                    offsetedRange.ClearComments();
                }
            }
        }

        /// <summary>
        /// For each expression that failed, the range utility finds its cell within the block's
        /// nrows rows. Any existing comment there is replaced with the error template filled with
        /// the expression. Expressions with no matching cell are skipped.
        /// </summary>
        protected virtual void AddErrorComments(List<string> expressionError, Excel.Range range, int nrows)
        {
            System.Diagnostics.Debug.Assert(range != null, "range != null");
            for(int i=0; i < expressionError.Count; i++)
            {
                var comment = string.Format(_Constants.ParameterExpressionError, expressionError[i]);
                var offsetedRange = _ExcelRangeUtil.GetExpressionRange(range, expressionError[i], nrows);

                if (offsetedRange != null)
                {
                    if (offsetedRange.Comment != null)
                        offsetedRange.ClearComments();

                    offsetedRange.AddComment(comment);
                }
            }
            
        }

        
        /// <summary>
        /// Sends each row to the model, collects the expressions that failed, refreshes the error
        /// marks and then ties the block to a named range. Finally it rewrites the anchor comment
        /// with the skeleton, the range name and the block addresses.
        /// </summary>
        protected virtual void UpdateParamTable(IRennetorModelService rennetorModelService, string commentSkeleton, string[,] paramsTable, Excel.Range range, int nrows, int ncols)
        {
            string msg = "There was a problem parsing the following expressions: ";
            List<string> expressionError = new List<string>();
         
            var parsingExpressionError = false;
            for (int i = 0; i < paramsTable.GetLength(0); i++)
            {
                // Past the sheet rows, the first null name ends the loop. In an unrebuilt table
                // this is slot nrows, because later slots were never filled.
                if (i >= nrows && paramsTable[i, 0] == null)
                    break;

                try 
                {
                     // Null values and descriptions are sent as empty strings. Names are sent as
                     // they are.
                     rennetorModelService.Model.param().set(paramsTable[i, 0], paramsTable[i, 1] ?? "");
                     rennetorModelService.Model.param().descr(paramsTable[i, 0], paramsTable[i, 2] ?? "");
                }
                catch (RallaVik.CsServerException e)
                {
                    Debug.WriteLine(string.Format("UpdateParamTable threw a CsServerException: {0} : {1}", e.MessageResource, e.Message));

                    parsingExpressionError = true;
                    var csServerException = new CsServerExceptionInfoResolver(this._Localisation);
                    msg = csServerException.GetCsServerExceptionMessage(e);
                    // Each failing row replaces msg, and its expressions join those of earlier
                    // failures, so every failure is marked. The loop goes on and sends the remaining rows.
                    expressionError.AddRange(csServerException.GetErrorExpressions(e));

                }
            }

            // Old marks are cleared before new ones are added, so rows that parse now lose their
            // earlier marks.
            RemoveErrorComments(range, nrows);
            if (parsingExpressionError)
            {

                AddErrorComments(expressionError, range, nrows);
                this._Dialog.ShowErrorDialog(msg);

            }

            // The anchor cell is the top-left corner of the block.
            string firstAddress = (string)range.get_Address(Excel.XlReferenceStyle.xlA1, Type.Missing, Excel.XlReferenceStyle.xlA1);

            // The last cell lies nrows rows down and ncols − 1 columns across. For example, an
            // anchor in B2 with nrows 3 and ncols 4 gives E5.
            Excel.Range lastRange = range.Offset[nrows, ncols-1];
            string lastAddress = (string)lastRange.get_Address(Excel.XlReferenceStyle.xlA1, Type.Missing, Excel.XlReferenceStyle.xlA1);

            // The name must exist before UpdateReferredRange, which only corrects names that are
            // already in the workbook.
            string nameOfNamedRange = AddOrUpdateNamedRange(range, firstAddress, lastAddress);

            UpdateReferredRange(nameOfNamedRange, firstAddress, lastAddress);
            _ExcelUtil.SetCommentModel(range, _RennetorModelService, _Constants.RennetorModelAndRangeComment, commentSkeleton, nameOfNamedRange, firstAddress, lastAddress, "yes");              
        }

        /// <summary>
        /// Searches the workbook's names for the given one. If its range cannot be resolved or its
        /// address differs from "start:end", the name is added again over the block, which in Excel
        /// redefines an existing name. Errors are only written to debug output.
        /// </summary>
        protected virtual void UpdateReferredRange(string nameOfNamedRange, string startRange, string endRange)
        {
            try
            {
                Excel.Workbook awb = _Active.GetActiveWorkbook();
                Excel.Worksheet aws = _Active.GetOrAddActiveSheet();
                Excel.Names awsNames;

                awsNames = awb.Names;
                string nameRefersToR1C1R1C2 = String.Format("{0}:{1}",startRange, endRange);

                foreach (Excel.Name name in awsNames)
                {
                    if (!name.Name.Equals(nameOfNamedRange))
                        continue;

                    Excel.Range nameRefersToRange = null;
                    this._ExcelRangeUtil.TryGetNameRefersToRange(name, out nameRefersToRange);

                    if(nameRefersToRange == null || 
                        nameRefersToR1C1R1C2 != nameRefersToRange.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1))
                    { 
                        Excel.Range r1c1r1c2 = aws.Range[startRange, endRange];

                        var nameString = name.Name;

                        awsNames.Add(nameString, r1c1r1c2, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e);
            }

        }

        /// <summary>
        /// Returns the name that ties the block to a workbook named range. A new name is created
        /// when the anchor comment holds none, or when it holds one that is shared by more than one
        /// linked cell. The anchor is expected to carry a comment, because Contains is called on it
        /// without a null check.
        /// </summary>
        protected virtual string AddOrUpdateNamedRange(Excel.Range range, string startRange, string endRange)
        {
            System.Diagnostics.Debug.Assert(!String.IsNullOrEmpty(startRange), "!String.IsNullOrEmpty(startrange)");
            System.Diagnostics.Debug.Assert(!String.IsNullOrEmpty(endRange), "!String.IsNullOrEmpty(endrange)");

            string existingComment = _ExcelUtil.GetComment(range);
            string nameOfNamedRange = String.Empty;
            Excel.Workbook awb = _Active.GetActiveWorkbook();
            Excel.Worksheet aws = _Active.GetOrAddActiveSheet();

            // With no "namedrange" entry in the comment, a fresh name with the configured prefix
            // is defined over the block.
            if (!existingComment.Contains("namedrange"))
            {
                nameOfNamedRange = _ExcelRangeUtil.CreateNameForRange(awb, _Constants.NameRangePrefix);

                Excel.Names awsNames;
                awsNames = awb.Names;

                Excel.Range r1c1r1c2 = aws.Range[startRange, endRange];

                awsNames.Add(nameOfNamedRange, r1c1r1c2, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            else
            {
                //extract the comment, find the namedrange, check for dupes, create if more than 1

                _PropertiesUtil.Property = existingComment;
                nameOfNamedRange = _PropertiesUtil.Get("namedrange");

                Excel.Range[] linkCells = _ExcelUtil.GetLinkCells(aws);
                Excel.Range[] linkedCells = _ExcelUtil.GetLinks(linkCells, true);
                int cnt = 0;

                // Counts the linked cells on the sheet whose comment names the same range, such as
                // a block that was copied together with its comment.
                foreach (Excel.Range acell in linkedCells)
                {
                    string acomment = _ExcelUtil.GetComment(acell);
                    PropertiesUtil props = new PropertiesUtil(acomment);
                    string cellnamedrange = props.Get("namedrange");

                    if (cellnamedrange.Equals(nameOfNamedRange))
                        ++cnt;
                }

                // With more than one claimant, this block gets its own new name, and the other
                // cells keep the old one.
                if (cnt > 1)
                {
                    nameOfNamedRange = _ExcelRangeUtil.CreateNameForRange(awb, _Constants.NameRangePrefix);

                    Excel.Range r1c1r1c2 = aws.Range[startRange, endRange];

                    Excel.Names awsNames;
                    awsNames = awb.Names;
                    awsNames.Add(nameOfNamedRange, r1c1r1c2, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
            }

            return nameOfNamedRange;
        }

        /// <summary>
        /// Name, value and description are read from three adjacent cells starting at the given
        /// column. An empty value cell sends nothing. Value2 gives a string for text and a double
        /// for numbers, which pick the matching set overload. Any other value type, such as a
        /// boolean, is ignored.
        /// </summary>
        protected virtual void DoUpdateVariable(Excel.Worksheet aws, string tag, int rownum, int colnum)
        {
            string name = _Formatter.ObjectToString(((Excel.Range)aws.Cells[rownum, colnum]).Value2);
            object value = ((Excel.Range)aws.Cells[rownum, colnum+1]).Value2;
            string descrValue = _Formatter.ObjectToString(((Excel.Range)aws.Cells[rownum, colnum+2]).Value2);

            if (value == null)
                return;

            if (value is string)
                _RennetorModelService.Model.variable(tag).set(name, (string) value, descrValue);
            else if (value is double)
                _RennetorModelService.Model.variable(tag).set(name, (double) value, descrValue);
        }
    }
}
