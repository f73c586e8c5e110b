/*
 * Writes model output (a header row, a string table or a double table) into a worksheet at the
 * active cell or a given cell, then records the written block in a workbook name and in a comment
 * on the anchor cell that holds model details and the block's start and end addresses. The
 * SetCells overloads that write data share one sequence: check for overwriting with CanInsert,
 * read the anchor's old comment to find the block and name written last time, clear old cells,
 * insert header and data, compute the end address, create or update the name, rewrite the comment,
 * drop other comments in the block, then optionally frame and autofit. All collaborators come from
 * the ribbon service builder in the constructor and are shared by every call. The remaining
 * members handle the status bar, reading a cell as a double, filtering links, thumbnails, opening
 * workbooks and releasing the dialog service.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;


using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

using Application = System.Windows.Forms.Application;
using Shape = Microsoft.Office.Interop.Excel.Shape;


using VelteLix;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Relies on inherited members for the lower-level work used here, such as InsertHeader,
    /// ClearCells, SetFrame, AutoWidth, GetLinks, GetComment and FindModelCell, and adds the
    /// named-range and comment bookkeeping around them.
    /// </summary>
    public sealed class ExcelUtil : ExcelUtilCore, IExcelUtil
    {
        /// <summary>
        /// Not readonly because Dispose sets it to null after releasing it.
        /// </summary>
        private IDialogService _Dialog;
        private readonly IExcelAddinGlobals _Globals;
        private readonly ILocalisationResolver _Localisation;
        private readonly IExcelAddinSettings _Settings;
        private readonly IExcelRangeUtil _RangeUtil;
        /// <summary>
        /// Holds the same instance that is stored in the base class's own _RangeUtil; an
        /// unqualified _RangeUtil in this class means the IExcelRangeUtil field above, not that
        /// one.
        /// </summary>
        private readonly IExcelRangeUtilCore cr;
        private readonly IRibbonServiceBuilder _Builder;

        public ExcelUtil(IRibbonServiceBuilder ribbonServiceBuilder, IExcelAddinSettings settings, IExcelAddinGlobals globals)
        {
            if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");
            if (settings == null) throw new ArgumentNullException("settings");
            if (globals == null) throw new ArgumentNullException("globals");

            _Builder = ribbonServiceBuilder;
            _Settings = settings;
            _Globals = globals;
            // _Active, _PropertiesUtil and _Constants are not declared in this class, so these
            // assignments fill inherited fields.
            _Active = _Builder.CreateExcelActive();
            _PropertiesUtil = _Builder.CreatePropertyUtil();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
            _Constants = _Builder.CreateConstants();
            // The chained assignment gives this class and its base one shared core range utility.
            cr = base._RangeUtil = _Builder.CreateExcelRangeUtilCore();
            _Localisation = _Builder.CreateLocalisationResolver();
            _Dialog = _Builder.CreateDialogService();
            _Constants = _Builder.CreateConstants();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
        }

        /// <summary>
        /// Returns true when checking is off or the numrow by numcol block at range is empty;
        /// otherwise the user's answer in the overwrite dialog decides. For example, with checking
        /// on and a 3 by 2 block holding data, a declined dialog gives false and the caller writes
        /// nothing.
        /// </summary>
        public bool CanInsert(bool overwriteCheck, Range range, int numrow, int numcol)
        {
            bool res = true;
            if (overwriteCheck)
            {
                var isEmptyRange = _RangeUtil.IsEmpty(range, numrow, numcol);
                if (!isEmptyRange)
                    res = _Dialog.ShowOverWriteDialog("RENNETOR");
            }
            return res;
        }

        /// <summary>
        /// Removes the add-in's comments from every cell of the current selection using the
        /// inherited ClearLiveLinkComments.
        /// </summary>
        public void ClearLiveLinkCommentsFromActiveSelection()
        {
            Range activeRange = _Active.GetActiveSelection();
            ClearLiveLinkComments(activeRange);
        }

        public void ClearStatus()
        {
            _Settings.StatusBar = String.Empty;
        }

        /// <summary>
        /// Calling this a second time does nothing because the field is null after the first call.
        /// </summary>
        public void Dispose()
        {
            if (_Dialog != null)
            {
                ((IDisposable)_Dialog).Dispose();
                _Dialog = null;
            }
        }

        /// <summary>
        /// Value2 gives an empty cell as null and a number as double; text, booleans and multi-cell
        /// ranges fall through to the ArgumentException. Both errors carry the localised
        /// invalid-type message, the null case with " (null)" appended.
        /// </summary>
        public double GetCellDouble(Range range)
        {
            object value2 = range.Value2;

            if (value2 == null)
                throw new NullReferenceException(_Localisation.LocalizeError("Invalid_data_type") + " (null)");

            if (value2 is double)
                return (double)value2;

            throw new ArgumentException(_Localisation.LocalizeError("Invalid_data_type"));
        }

        /// <summary>
        /// Same inherited filter as GetParameterLinks, with the flag set to false.
        /// </summary>
        public Range[] GetNonParameterLinks(Range[] ranges)
        {
            return GetLinks(ranges, false);
        }

        public Range[] GetParameterLinks(Range[] ranges)
        {
            return GetLinks(ranges, true);
        }

        /// <summary>
        /// True only when at least two parameter links are found; a null result, no links or a
        /// single link give false.
        /// </summary>
        public bool HasMultipleParameterLinks(Range[] ranges)
        {
            Range[] links = GetParameterLinks(ranges);
            if (links == null || links.Count() < 2)
                return false;

            return true;
        }

        /// <summary>
        /// After the base insert, when formatting is on, the data block below the header rows is
        /// set to non-bold. With headerLine 1 and three rows of four values, the block is 3 by 4
        /// starting one row below range; the width is taken from the first row, so val needs at
        /// least one row.
        /// </summary>
        public override void InsertData<T>(Range range, T[][] val, Worksheet worksheet, int headerLine, int colnum, int rownum)
        {
            base.InsertData(range, val, worksheet, headerLine, colnum, rownum);
            if (_Settings.Formatting)
            {
                Range subrange = range.Offset[headerLine, 0].Resize[val.GetLength(0), val[0].GetLength(0)];
                subrange.Font.Bold = false;
            }

        }

        /// <summary>
        /// Only writes the locale-related Excel settings to debug output; nothing is changed or
        /// returned.
        /// </summary>
        public void Internationalization()
        {
            var list = _Settings.ExcelDecimalPointSeparator;
            Debug.WriteLine(String.Format("dec: {0}", list));

            var listsep = _Settings.ExcelListSeparator;
            var countrycode = _Settings.ExcelCountryCode;
            var countrysetting = _Settings.ExcelCountrySetting;
            var noneng = _Settings.ExcelNonEnglishFunctions;
            var langid = _Settings.LanguageId;
           
            Debug.WriteLine(String.Format("listsep: {0}", listsep));
            Debug.WriteLine(String.Format("countrycode: {0}", countrycode));
            Debug.WriteLine(String.Format("countrydetting: {0}", countrysetting));
            Debug.WriteLine(String.Format("noneng: {0}", noneng));
            Debug.WriteLine(String.Format("langid: {0}", langid));

        }

        public Workbook OpenWorkBook(string fileName)
        {

            // Every optional argument is Missing.Value, so Excel uses its own defaults for
            // everything except the file name; the workbook is opened through the static add-in
            // application rather than through _Globals.
            return Globals.ThisAddIn.Application.Workbooks.Open(fileName,
                  Missing.Value, Missing.Value,
                  Missing.Value, Missing.Value, Missing.Value,
                  Missing.Value, Missing.Value, Missing.Value,
                  Missing.Value, Missing.Value, Missing.Value,
                  Missing.Value, Missing.Value, Missing.Value);
        }


        /// <summary>
        /// Returns the name that now covers the block from range to end. On the create path it
        /// clears workbook names overlapping the new block, generates a fresh name with the
        /// configured prefix and assigns it. Otherwise it keeps the old name, clears other names
        /// overlapping the old block and stretches the old name over the new block, so
        /// oldNamedRange must not be null on that path.
        /// </summary>
        private string SetNamedRange(bool createNewNamedRange, Range range, string end, Range oldNamedRange)
        {
            string nameNamedRange = string.Empty;
            Workbook activeWorkBook = _Active.GetActiveWorkbook();
            Worksheet activeWorkSheet1 = _Active.GetActiveSheet();

            if (createNewNamedRange)
            {
                // Builds the block from the anchor cell and the end address string, for example
                // anchor B2 and end "D5" give B2:D5.
                Range newRange = (Range)activeWorkSheet1.Range[range, end];

                _RangeUtil.RemoveIntersectingNamedRanges(activeWorkBook, newRange);
                nameNamedRange = _RangeUtil.CreateNameForRange(activeWorkBook, _Constants.NameRangePrefix);
                _RangeUtil.SetNamedRange(nameNamedRange, newRange);
            }
            else
            {
                Name name = oldNamedRange.Name;
                nameNamedRange = name.Name;
                _RangeUtil.RemoveIntersectingNamedRanges(activeWorkBook, oldNamedRange);
                _RangeUtil.UpdateNamedRange(activeWorkSheet1, nameNamedRange, range, end);

            }
            return nameNamedRange;
        }

        /// <summary>
        /// Header-only variant: writes one header row at the active cell with no data beneath and
        /// records it like a data block, sizing the overwrite check, frame and width as one row by
        /// header length.
        /// </summary>
        public void SetCells(string[] header, string comment, bool useFrame)
        {
            var activeRange = _Active.GetActiveCell();


            if (!CanInsert(_Settings.OverWriteCheck, activeRange, 1, header.Length))
                return;

            Worksheet activeWorkSheet = activeRange.Parent;
            string oldActiveComment = _Active.GetActiveCellComment();

            Range oldRange = _RangeUtil.GetRangeFromComment(oldActiveComment);
            Range oldNamedRange = _RangeUtil.GetNamedRangeFromComment(oldActiveComment);
            // The old name is reused only when the block stored in the comment and the name stored
            // in the comment refer to the same cells; any mismatch gets a new name.
            bool createNewNamedRange = !_RangeUtil.IsEqualRange(oldRange, oldNamedRange);

            // Clearing the previous block first means a smaller new block leaves no stale values
            // behind.
            RemoveCells(oldRange);

            int colnum = activeRange.Column;
            int rownum = activeRange.Row;

            InsertHeader(header, activeWorkSheet, colnum, rownum, !_Settings.Formatting);
            string end = _RangeUtil.GetEndRange(header, activeRange);

            string nameNamedRange = SetNamedRange(createNewNamedRange, activeRange, end, oldNamedRange);

            string start = activeRange.Address[Missing.Value, Missing.Value, XlReferenceStyle.xlA1, Missing.Value, Missing.Value];
            // The comment records whether a header row was written; a null or zero-length header
            // gives "no".
            string includeHeader = (header != null && header.Length > 0) ? "yes" : "no";
            SetCommentModel(activeRange, comment, nameNamedRange, start, end, includeHeader);
            // Removes comments of other cells in the block from the anchor to end, so the anchor's
            // comment is the one that describes it.
            RemoveIntersectingComments(activeRange, end);

            // A frame needs both the caller's request and the Frames setting; autofit depends only
            // on the AutoWidth setting.
            if (useFrame && _Settings.Frames) SetFrame(activeRange, 1, header.Length);
            if (_Settings.AutoWidth) AutoWidth(activeRange, 1, header.Length);
        }

        /// <summary>
        /// Jagged string table at the active cell. The target block is always sized as one header
        /// row plus strs.Length rows and the width of strs[0], even when header is null, and strs
        /// must have at least one row.
        /// </summary>
        public void SetCells(string[] header, string[][] strs, string comment, bool useFrame)
        {
            var activeRange = _Active.GetActiveCell();
            var addressRange = activeRange.Resize[strs.Length + 1, strs[0].Length];

            if (!CanInsert(_Settings.OverWriteCheck, activeRange, strs.Length + 1, strs[0].Length))
                return;

            string oldActiveComment = _Active.GetActiveCellComment();

            Range oldRange = _RangeUtil.GetRangeFromComment(oldActiveComment);
            Range oldNamedRange = _RangeUtil.GetNamedRangeFromComment(oldActiveComment);
            bool createNewNamedRange = false;
            // The non-short-circuit | evaluates all three comparisons; a new name is made if any
            // pair differs. For example, an old comment block A1:C4 with name A1:C4 and a new
            // block A1:C5 differ, so a new name is created.
            if (!_RangeUtil.IsEqualRange(oldRange, oldNamedRange) | !_RangeUtil.IsEqualRange(oldRange, addressRange) | !_RangeUtil.IsEqualRange(oldNamedRange, addressRange))
            {
                createNewNamedRange = true;
            }

            // Unlike the other overloads, this clears the new target block as well as the range
            // recorded in the old comment.
            RemoveCells(oldRange);
            RemoveCells(addressRange);

            int colnum = activeRange.Column;
            int rownum = activeRange.Row;

            Worksheet activeWorkSheet = _Active.GetActiveSheet();
            InsertHeader(header, activeWorkSheet, colnum, rownum, _Settings.Formatting);
            // The data starts one row below the anchor when a header is present and at the anchor
            // itself when header is null.
            int headerline = header == null ? 0 : 1;
            InsertData<string>(activeRange, strs, activeWorkSheet, headerline, colnum, rownum); ;
            // The end address accounts for the header row only when a header is passed.
            string end = _RangeUtil.GetEndRange(strs, activeRange, header != null);

            var nameNamedRange = SetNamedRange(createNewNamedRange, activeRange, end, oldNamedRange);

            string start = activeRange.Address[Missing.Value, Missing.Value, XlReferenceStyle.xlA1, Missing.Value, Missing.Value];
            string includeHeader = (header != null && header.Length > 0) ? "yes" : "no";
            SetCommentModel(activeRange, comment, nameNamedRange, start, end, includeHeader);
            RemoveIntersectingComments(activeRange, end);

            if (useFrame && _Settings.Frames) SetFrame(activeRange, strs.Length + 1, strs[0].Length);
            if (_Settings.AutoWidth) AutoWidth(activeRange, strs.Length + 1, strs[0].Length);
        }

        /// <summary>
        /// Writes at the active cell by delegating to the Range overload below.
        /// </summary>
        public void SetCells(string[] header, string[,] strs, string comment, bool useFrame)
        {
            var activeRange = _Active.GetActiveCell();
            SetCells(activeRange, header, strs, comment, useFrame);

        }

        /// <summary>
        /// Rectangular string table at a given cell. The old comment is read from that cell rather
        /// than the active one, and the data goes through the private cell-by-cell InsertData
        /// below.
        /// </summary>
        public void SetCells(Range range, string[] header, string[,] strs, string comment, bool useFrame)
        {

            if (!CanInsert(_Settings.OverWriteCheck, range, strs.GetLength(0) + 1, strs.GetLength(1)))
                return;

            Worksheet activeWorkSheet = range.Parent;
            string oldActiveComment = GetComment(range);

            Range oldRange = _RangeUtil.GetRangeFromComment(oldActiveComment);
            Range oldNamedRange = _RangeUtil.GetNamedRangeFromComment(oldActiveComment);
            bool createNewNamedRange = !_RangeUtil.IsEqualRange(oldRange, oldNamedRange);

            RemoveCells(oldRange);

            int colnum = range.Column;
            int rownum = range.Row;

            InsertHeader(header, activeWorkSheet, colnum, rownum, _Settings.Formatting);
            // The private writer always starts one row below the anchor, so the data sits under
            // the header row even when no header is passed.
            InsertData(strs, colnum, rownum, activeWorkSheet);
            string end = _RangeUtil.GetEndRange(strs, range, header != null);

            string newNamedRange = SetNamedRange(createNewNamedRange, range, end, oldNamedRange);

            string start = range.Address[Missing.Value, Missing.Value, XlReferenceStyle.xlA1, Missing.Value, Missing.Value];
            string includeHeader = (header != null && header.Length > 0) ? "yes" : "no";
            SetCommentModel(range, comment, newNamedRange, start, end, includeHeader);
            RemoveIntersectingComments(range, end);

            if (useFrame && _Settings.Frames) SetFrame(range, strs.GetLength(0) + 1, strs.GetLength(1));
            if (_Settings.AutoWidth) AutoWidth(range, strs.GetLength(0) + 1, strs.GetLength(1));

        }

        /// <summary>
        /// Writes at the active cell by delegating to the Range overload below.
        /// </summary>
        public void SetCells(string[] header, double[][] val, string comment, bool useFrame)
        {
            Worksheet activeWorkSheet = _Active.GetActiveSheet();
            var activeRange = _Active.GetActiveCell();
            SetCells(activeRange, header, val, comment, useFrame);


        }

        /// <summary>
        /// Jagged double table at a given cell. Unlike the string overloads, the comment is read
        /// before the overwrite check, and a missing or empty comment forces a new name. The
        /// check's height counts a header row only when header is non-null.
        /// </summary>
        public void SetCells(Range range, string[] header, double[][] val, string comment, bool useFrame)
        {
            Worksheet activeWorkSheet = range.Parent;
            Microsoft.Office.Interop.Excel.Comment oldComment = range.Comment;

            bool createNewNamedRange = true;
            Range oldRange = null;
            Range oldNamedRange = null;
            string oldActiveComment = string.Empty;
            if (oldComment != null)
            {
                // The Missing arguments make Text return the comment's current text without
                // changing it.
                oldActiveComment = oldComment.Text(Missing.Value, Missing.Value, Missing.Value);
                if (!string.IsNullOrEmpty(oldActiveComment))
                {
                    oldRange = _RangeUtil.GetRangeFromComment(oldActiveComment);
                    oldNamedRange = _RangeUtil.GetNamedRangeFromComment(oldActiveComment);
                    createNewNamedRange = !_RangeUtil.IsEqualRange(oldRange, oldNamedRange);
                }
                else
                {
                    createNewNamedRange = true;

                }

            }
            else
            {
                createNewNamedRange = true;
            }

            int headerline = header == null ? 0 : 1;
            if (!CanInsert(_Settings.OverWriteCheck, range, val.Length + headerline, val[0].Length))
                return;

            // Earlier output is cleared only when the old comment says its block started at this
            // same cell; writing at a different anchor leaves the earlier block in place.
            if (!string.IsNullOrEmpty(oldActiveComment))
            {
                Range startOldRange = _RangeUtil.GetStartRangeFromComment(oldActiveComment);
                if (startOldRange != null)
                {
                    if (_RangeUtil.IsEqualRange(startOldRange, range))
                    {
                        // Clears the block covered by the old name rather than the block address
                        // stored in the comment.
                        RemoveCells(oldNamedRange);
                    }
                }
            }

            int colnum = range.Column;
            int rownum = range.Row;
            InsertHeader(header, activeWorkSheet, colnum, rownum, _Settings.Formatting);
            InsertData<double>(range, val, activeWorkSheet, headerline, colnum, rownum);
            string end = _RangeUtil.GetEndRange(val, range, header != null);

            string newname = SetNamedRange(createNewNamedRange, range, end, oldNamedRange);

            string start = range.Address[Missing.Value, Missing.Value, XlReferenceStyle.xlA1, Missing.Value, Missing.Value];
            string includeHeader = (headerline == 1 ? "yes" : "no");
            SetCommentModel(range, comment, newname, start, end, includeHeader);
            RemoveIntersectingComments(range, end);

            if (useFrame && _Settings.Frames) SetFrame(range, val.Length + headerline, val[0].Length);
            if (_Settings.AutoWidth) AutoWidth(range, val.Length + headerline, val[0].Length);
        }

        /// <summary>
        /// Builds the comment from the constant template filled with the caller's text, the current
        /// model's file path, its modification date and the local time formatted year-month-day
        /// hour:minute:second, then replaces the text of an existing comment or adds a new one. A
        /// current model is assumed to exist.
        /// </summary>
        public void SetCommentModel(Range range, string comment)
        {
            ThisAddIn thisAddIn = _Globals.ThisAddIn;
            RennetorModels models = thisAddIn.RennetorModels;

            var model = models.GetCurrentModel();


            var now = DateTime.Now;
            var nowString = now.ToString("yyyy-MM-dd HH:mm:ss");
            var path = model.Model.getFilePath();
            var date = model.Model.dateModified();
            comment = string.Format(_Constants.RennetorModelComment, comment, path, date, nowString);

            var oldComment = range.Comment;
            if (oldComment == null)
                range.AddComment(comment);
            else
            {
                oldComment.Text(comment);
            }

        }

        /// <summary>
        /// Passes the model and the model-and-range template to an inherited overload;
        /// includeHeader defaults to "yes" when callers omit it.
        /// </summary>
        public void SetCommentModel(Range range, string comment, string namedRange, string startRange, string endRange, string includeHeader = "yes")
        {
            ThisAddIn thisAddIn = _Globals.ThisAddIn;
            RennetorModels models = thisAddIn.RennetorModels;

            var model = models.GetCurrentModel();

            SetCommentModel(range, model, _Constants.RennetorModelAndRangeComment, comment, namedRange, startRange, endRange, includeHeader);
        }

        /// <summary>
        /// txt is a localisation key, not display text; the bar shows the resolved string.
        /// </summary>
        public void SetStatus(string txt)
        {
            _Settings.StatusBar = _Localisation.Localize(txt);
        }

        /// <summary>
        /// Resets the picture to its original size on both axes (msoTrue makes the scale relative
        /// to the original), sets a localised alt text and gives it the fixed name "ModelImage".
        /// </summary>
        public void SetThumbnailDefaults(Shape shape)
        {
            shape.ScaleHeight(1f, MsoTriState.msoTrue, Missing.Value);
            shape.ScaleWidth(1f, MsoTriState.msoTrue, Missing.Value);
            shape.AlternativeText = _Localisation.Localize("Generated_by_RENNETOR_Multiphysics");
            shape.Name = "ModelImage";
        }

        /// <summary>
        /// When FindModelCell finds the model cell, its comment is rewritten to carry the file name
        /// and the file name is written to the cell one row down and one column right, for example
        /// C3 for a model cell at B2. With no model cell, nothing happens.
        /// </summary>
        public void UpdateFileNameComment(string fileName)
        {
            Range range = FindModelCell(true);

            if (range != null)
            {
                SetCommentModel(range, String.Format("RENNETOR Model\nfilename=\"{0}\"", fileName));
                var activeWorksheet = (Worksheet)range.Parent;
                int colnum = range.Column;
                int rownum = range.Row;

                ((Range)activeWorksheet.Cells[rownum + 1, colnum + 1]).Value2 = fileName;
            }
        }


        /// <summary>
        /// Writes each value to its own cell starting one row below rownum, so with an anchor at
        /// row 5, column 2, strs[0,0] lands at row 6, column 2. Screen updating is switched off
        /// while writing and restored to its earlier value in finally, even if a write throws.
        /// </summary>
        private void InsertData(string[,] strs, int colnum, int rownum, Worksheet activeWorkSheet)
        {
            bool screenUpdating = activeWorkSheet.Application.ScreenUpdating;
            try
            {
                activeWorkSheet.Application.ScreenUpdating = false;
                for (int row = 0; row < strs.GetLength(0); row++)
                {
                    for (int col = 0; col < strs.GetLength(1); col++)
                    {
                        activeWorkSheet.Cells[rownum + 1 + row, colnum + col] = strs[row, col];
                        if (_Settings.Formatting)
                        {
                            var range = (Range)activeWorkSheet.Cells[rownum + 1 + row, colnum + col];
                            var font = range.Font;
                            font.Bold = false;

                        }
                    }
                }
            }
            finally
            {
                activeWorkSheet.Application.ScreenUpdating = screenUpdating;
            }
        }

        /// <summary>
        /// Lets callers pass a null range, as happens when no earlier block could be read from a
        /// comment.
        /// </summary>
        private void RemoveCells(Range oldRange)
        {
            if (oldRange != null) ClearCells(oldRange);
        }

    }
}
