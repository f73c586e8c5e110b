/*
 * Wraps Excel interop work for linked workbooks: placing pictures, sizing and framing blocks of
 * cells, writing data and headers, reading cell values as text or doubles, and managing cell
 * comments tagged with "RENNETOR". The builder constructor pulls the active-workbook accessor,
 * properties parser, range helper and constants from one service builder and keeps them in
 * protected fields that the methods share. Link cells are found by their comment text, and
 * GetLinks then sorts them by the kind the properties parser reads from that text. Writers that
 * touch many cells turn screen updating off and restore the earlier setting in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Core
{
    public class ExcelUtilCore : IExcelUtilCore
    {
        protected IExcelActive _Active;
        protected ICoreServiceBuilder _ServiceBuilder;
        protected IExcelRangeUtilCore _RangeUtil;
        protected IPropertiesUtil _PropertiesUtil;
        protected IConstants _Constants;

        /// <summary>
        /// Leaves every collaborator field null, so only members that never touch those fields can
        /// be used on an instance built this way.
        /// </summary>
        public ExcelUtilCore()
        {

        }
        /// <summary>
        /// Fills every collaborator from the builder; members that reach the active workbook or the
        /// range helper rely on this constructor.
        /// </summary>
        public ExcelUtilCore(ICoreServiceBuilder coreServiceBuilder)
        {
            _ServiceBuilder = coreServiceBuilder;
            _Active = _ServiceBuilder.CreateExcelActive();
            _PropertiesUtil = _ServiceBuilder.CreatePropertyUtil();
            _RangeUtil = _ServiceBuilder.CreateExcelRangeUtilCore();
            _Constants  = _ServiceBuilder.CreateConstants();
        }

        /// <summary>
        /// The parameters come as height then width, but Shapes.AddPicture takes width before
        /// height, so they are passed in that order; state and state2 are the link-to-file and
        /// save-with-document flags.
        /// </summary>
        public virtual Shape AddPicture(string fileName, MsoTriState state, MsoTriState state2,int row, int column, int height, int width)
        {
            var worksheet = _Active.GetActiveSheet();
            // The picture's top-left corner goes on the cell's top-left corner, in points, on the
            // active sheet.
            var cell = worksheet.Cells[row, column]      as Range;
            float positionLeft = (float)cell.Left;
            float positionTop =  (float)cell.Top;
                  
            var shape = worksheet.Shapes.AddPicture(fileName, state, state2, positionLeft, positionTop, width, height);
            return shape;

        }
        /// <summary>
        /// Sizes a block of nrows by ncols from the range's top-left cell and autofits its columns;
        /// any failure is only written to debug output, so the caller is never told.
        /// </summary>
        public virtual void AutoWidth(Range range, int nrows, int ncols)
        {
            try
            {
                Debug.WriteLine(range.ToString());
                Debug.WriteLine(ncols);
                var expRange = range.Resize[nrows, ncols];
                expRange.Columns.AutoFit();
            }
            catch (COMException autofiterr)
            {
                Debug.WriteLine(autofiterr.Message);
            }
            catch (Exception err)
            {
                Debug.WriteLine(err.ToString());
            }
        }
        /// <summary>
        /// Borders are removed first, then each cell loses its formats and is given an empty string
        /// rather than having its contents cleared.
        /// </summary>
        public virtual void ClearCells(Range range)
        {
            foreach (Border b in range.Borders)
            {
                b.LineStyle = XlLineStyle.xlLineStyleNone;
            }
            foreach (Range c in range.Cells)
            {
                c.ClearFormats();
                c.Value2 = string.Empty;

            }
        }
        /// <summary>
        /// Removes only comments whose text starts with "RENNETOR". Other comments in the range are
        /// left alone. A null range does nothing.
        /// </summary>
        public virtual void ClearLiveLinkComments(Range range)
        {
            if (range != null)
            {
                // A null or empty result from the range helper means there are no comments to
                // check, and nothing is removed.
                var comments = _RangeUtil.GetCommentRange(range);
                if (comments != null && comments.Count > 0)
                {
                    foreach (Range comm in comments)
                    {
                        var commText = GetComment(comm);
                        if (!string.IsNullOrEmpty(commText) && commText.StartsWith("RENNETOR"))
                            comm.ClearComments();
                    }
                }
            }
        }
        /// <summary>
        /// Deletes each given comment in enumeration order; the sequence must not be built from the
        /// collection being changed.
        /// </summary>
        public virtual void DeleteComments(IEnumerable<Comment> comments)
        {
            foreach (var comment in comments)
            {
                comment.Delete();
            }
        }
        /// <summary>
        /// Takes the digits before the first dot: a version of "16.0" gives a dot index of 2,
        /// Substring(0, 2) gives "16", and the result is 16. The version string must contain a dot.
        /// </summary>
        public virtual int ExcelMajorVersion()
        {
            string ExcelVersion = this.ExcelVersion();
            int dotpos = ExcelVersion.IndexOf('.');
            return int.Parse(ExcelVersion.Substring(0, dotpos));
        }
        public virtual string ExcelVersion()
        {
            // Expects an active workbook; the version belongs to the application that owns it.
            var active = _Active.GetActiveWorkbook() as Workbook;
            var app = active.Application;
            string version = app.Version;
            return version;
        }
        /// <summary>
        /// Scans down the range's first column, at most 1000 rows, and returns the offset of the
        /// first cell whose displayed text is empty or only whitespace, or -1 if none is found. For
        /// a range at B5 with B5 and B6 filled and B7 blank, it returns 2. Cells are read from the
        /// active sheet, not from the range's own sheet.
        /// </summary>
        public virtual int FindEmpty(Range range)
        {
            int rownum = range.Row;
            int colnum = range.Column;
            var activeWorkSheet = _Active.GetOrAddActiveSheet();
            for (int i = 0; i < 1000; i++)
            {
                string cellText = activeWorkSheet.Cells[rownum + i, colnum].Text;

                if ((cellText == null) || (cellText.Trim().Length == 0))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns null when there is no workbook or no comment starts with "RENNETOR Model"
        /// followed by a newline.
        /// </summary>
        public virtual Range FindModelCell(bool doSelect)
        {
            Range focusCell = null;
            Worksheet sheet = null;
            var book = _Active.GetActiveWorkbook() as Workbook;

            if (book == null)
            {
                return focusCell;
            }
            Sheets sheets = book.Worksheets;

            foreach (Worksheet worksheet in sheets)
            {

                foreach (Comment comment in worksheet.Comments)
                {
                    string text = comment.Text(Missing.Value, Missing.Value, Missing.Value);
                    if (text.StartsWith("RENNETOR Model\n"))
                    {

                        focusCell = (Range)comment.Parent;
                        sheet = worksheet;
                        // This break only leaves the comment loop, so later sheets are still
                        // searched, and a match on a later sheet replaces an earlier one.
                        break;
                    }

                }
            }
            // The sheet is selected before the cell so that the cell is selected on a sheet that
            // is shown.
            if ((doSelect) && (focusCell != null))
            {
                sheet.Select(Missing.Value);
                focusCell.Select();
            }
            return focusCell;
        }
        /// <summary>
        /// Returns null as "", text as it is, and numbers in invariant culture, so 1234.5 gives
        /// "1234.5" even where the decimal separator is a comma. Value2 gives dates as serial
        /// numbers, so they come back as numbers too; other types use ToString.
        /// </summary>
        public virtual string GetCell(Range range)
        {
            object cell = range.Value2;
            if (cell == null)
            {
                return "";
            }
            if (cell is string)
            {
                return (string)cell;
            }
            else if (cell is double)
            {
                return ((double)cell).ToString(CultureInfo.InvariantCulture);
            }
            return cell.ToString();
        }
        public virtual string GetCell(Worksheet workSheet, int i, int j)
        {
            Range cell = (Range)workSheet.Cells[i, j];
            return GetCell(cell);

        }
        /// <summary>
        /// Only numeric values come back as numbers. Empty cells, text such as "3.5" and every
        /// other type all give NaN.
        /// </summary>
        public virtual double GetCellDouble(Worksheet workSheet, int i, int j)
        {
            Range cell = (Range)workSheet.Cells[i, j];
            object value = cell.Value2;
            if (value == null)
            {
                return double.NaN;
            }
            else if (value is double)
            {
                return (double)value;
            }
            else if (value is string)
            {
                return double.NaN;
            }
            return double.NaN;
        }

        public virtual string[] GetCells(Range range)
        {
            // The array has one slot per cell and is filled in the order the range enumerates its
            // cells.
            var array = new string[range.Count];
            int iter = 0;
            foreach (Range cell in range)
            {
                array[iter++] = GetCell(cell);
            }
            return array;
        }
        public virtual string GetComment(Range range)
        {
            // A cell without a comment gives null, not an empty string.
            var comment = range.Comment as Comment;

            if (comment == null)
            {
                return null;
            }
            string commentText = comment.Text(Missing.Value, Missing.Value, Missing.Value);

            return commentText;

        }
        public virtual Range[] GetLinkCells(Worksheet workSheet)
        {
            var comments = workSheet.Comments;
            int n = comments.Count;
            var returnvalue = new List<Range>();
            for (int i = 0; i < n; i++)
            {
                // Excel's Comments collection is 1-based, so index i is read as item i + 1. A
                // comment's Parent is the cell it is attached to.
                var comment = comments.Item(i + 1) as Comment;

                string text = comment.Text(Missing.Value, Missing.Value, Missing.Value);
                // The trailing space requires a word after the tag, so a bare "RENNETOR" does not
                // count as a link.
                if (text.StartsWith("RENNETOR "))
                {
                    returnvalue.Add((Range)comment.Parent);
                }
            }
            return returnvalue.ToArray();
        }
        /// <summary>
        /// The shared properties parser holds state: Property must be set before GetKind reads it,
        /// and each cell overwrites it. When parameterLinks is true, only cells of the "Parameters"
        /// kind are kept; when it is false, all other cells are kept.
        /// </summary>
        public virtual Range[] GetLinks(Range[] ranges, bool parameterLinks)
        {
            var returnrange = new List<Range>();
            foreach (Range exR in ranges)
            {
                string exComment =GetComment(exR);
                _PropertiesUtil.Property = exComment;
                var typ = _PropertiesUtil.GetKind();
                if ((typ == "Parameters")==parameterLinks)
                {
                    returnrange.Add(exR);
                }
            }
            return (returnrange.ToArray());
        }

        /// <summary>
        /// Writes the jagged array as one block that starts headerLine rows below the range, with
        /// one Value2 assignment. The block width comes from the first row, so val needs at least
        /// one row. Shorter rows leave blank cells, and a row longer than the first overruns
        /// newVal.
        /// </summary>
        public virtual void InsertData<T>(Range range, T[][] val, Worksheet worksheet, int headerLine, int colnum, int rownum)
        {
            // The old screen-updating setting is saved so that the finally block can restore it
            // even when the write throws.
            var screen = worksheet.Application.ScreenUpdating;
            try
            {

                worksheet.Application.ScreenUpdating = false;
                var res = range.Offset[headerLine, 0].Resize[val.GetLength(0), val[0].GetLength(0)];
                var newVal = new object[val.GetLength(0), val[0].GetLength(0)];
                for (int i = 0; i < val.GetLength(0); i++)
                {
                    for (int j = 0; j < val[i].GetLength(0); j++)
                        newVal[i, j] = val[i][j];
                }
                res.Value2 = newVal;

                // A T[][] cannot be cast straight to double[][], so it goes through object. The
                // cast succeeds only when T is double.
                var val1 = (object)val as double[][];
                if (val1 != null)
                {
                    for (int i = 0; i < val1.GetLength(0); i++)
                    {
                        for (int j = 0; j < val1[i].GetLength(0); j++)
                        {
                            var val2 = val1[i][j];
                            if (double.IsNaN(val2))
                            {
                                // NaN cells are overwritten with the text "NAN" at sheet positions
                                // rownum + i and colnum + j. These positions do not depend on
                                // range or headerLine, so the caller must pass the block's
                                // top-left corner: for range A1 and headerLine 1 that is rownum 2
                                // and colnum 1.
                                worksheet.Cells[rownum + i, colnum + j].Value2 = "NAN";
                            }
                        }
                    }
                }
            }
            finally
            {
                worksheet.Application.ScreenUpdating = screen;

            }

        }
        /// <summary>
        /// Writes the headers left to right along row rownum, starting at colnum, and sets each
        /// cell's boldness; a null header writes nothing but still toggles screen updating.
        /// </summary>
        public virtual void InsertHeader(string[] header, Worksheet activeWorkSheet, int colnum, int rownum, bool bold)
        {
            var screen = activeWorkSheet.Application.ScreenUpdating;
            try
            {
                activeWorkSheet.Application.ScreenUpdating = false;
                if (header != null)
                {
                    for (int i = 0; i < header.Length; i++)
                    {
                        activeWorkSheet.Cells[rownum, colnum + i] = header[i];
                        Microsoft.Office.Interop.Excel.Font excelFont = activeWorkSheet.Cells[rownum, colnum + i].Font;
                        excelFont.Bold = bold;
                    }
                }
            }
            finally
            {
                activeWorkSheet.Application.ScreenUpdating = screen;
            }
        }
        public virtual bool Is64bit()
        {
            // Reports the bitness of the current process.
            return Environment.Is64BitProcess;
        }
        public virtual void RemoveIntersectingComments(Range range, string end)
        {
            var activeWorkSheet = _Active.GetActiveSheet();
            // Spans the rectangle from the range's top-left cell to the address in end, such as
            // "D10", on the active sheet, and deletes every comment the range helper finds inside
            // it.
            var newRange = ((Worksheet)activeWorkSheet).Range[range, end];
            var comments= _RangeUtil.GetIntersectingComments(newRange);
            if (comments != null && comments.Count() > 0)
                DeleteComments(comments);
        }
        public virtual void SetColor(Range range, string color)
        {
            // Only the exact, case-sensitive names "Red", "Blue" and "Green" change the font. Any
            // other value leaves it as it is. ToOle converts the colour to the OLE value Excel
            // expects.
            switch (color)
            {
                case "Red":
                    range.Font.Color = ColorTranslator.ToOle(Color.Red);
                    break;
                case "Blue":
                    range.Font.Color = ColorTranslator.ToOle(Color.Blue);
                    break;
                case "Green":
                    range.Font.Color = ColorTranslator.ToOle(Color.Green);
                    break;
            }
        }
        public virtual void SetComment(Range range, string comment)
        {
            // AddComment fails on a cell that already has a comment, so an existing comment has
            // its text replaced instead.
            var cmt = range.Comment as Comment;

            if (cmt == null)
            {
                range.AddComment(comment);
            }
            else
            {
                cmt.Text(comment, Missing.Value, Missing.Value);
            }
        }
        public void SetCommentModel(Range range, IRennetorModelService rennetorModelService, string commentSkeleton, string comment, string namedRange, string startRange, string endRange, string includeHeader="yes")
        {
            // The skeleton's placeholders 0 to 7 receive, in order, the comment, the model file
            // path, the model's modified date, the current local time, the named range, the start
            // and end ranges, and the include-header flag. The model must be a
            // VelteLix.ModelEntity, or the cast throws.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string path = rennetorModelService.Model.getFilePath();
            string modified = ((VelteLix.ModelEntity)rennetorModelService.Model).dateModified();
            comment = string.Format(
                 commentSkeleton,
                comment,
                path,
                modified,
                time,
                namedRange,
                startRange,
                endRange,
                includeHeader);
            var cmt = range.Comment as Comment;
            if (cmt == null)
            {
                range.AddComment(comment);
                
            }
            else
            {
                cmt.Text(comment, Missing.Value, Missing.Value);
            }
        }

        /// <summary>
        /// Clears every border in the nrows by ncols block from the range's top-left cell and then
        /// draws a medium continuous outline in near-black. Failures go only to debug output, and
        /// screen updating is restored either way.
        /// </summary>
        public virtual void SetFrame(Range range, int nrows, int ncols)
        {
            var screen = range.Application.ScreenUpdating;
            try
            {
                range.Application.ScreenUpdating = false;
                var expRange = range.Resize[nrows, ncols];
                foreach (Border b in expRange.Borders)
                {
                    b.LineStyle = XlLineStyle.xlLineStyleNone;
                }

                expRange
                    .BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexNone, ColorTranslator.ToOle(Color.FromArgb(0, 0, 10)));
            }
            catch (COMException err)
            {
                Debug.WriteLine(err.Message);
            }
            catch (Exception err)
            {
                Debug.WriteLine(err.ToString());
            }
            finally
            {
                range.Application.ScreenUpdating = screen;
            }

        }
    }
}
