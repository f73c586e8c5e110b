/*
 * Declares disposable Excel worksheet helpers over interop. They write headers and numeric or
 * string tables into cells with optional frames, read cell text and doubles, store and clear
 * comments, insert pictures, set and clear status text, and query Excel version and bitness. It
 * does not inherit IExcelUtilCore, yet it redeclares each of that interface's members with
 * identical signatures. It adds the SetCells overloads, the active-selection and file-name comment
 * calls, two shorter SetCommentModel forms and the parameter-link filters. Of the three
 * SetCommentModel overloads, only the one taking an IRennetorModelService and a comment skeleton
 * is shared with the core interface.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Shape = Microsoft.Office.Interop.Excel.Shape;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IExcelUtil : System.IDisposable
    {
        void ClearLiveLinkCommentsFromActiveSelection();

        void ClearStatus();

        double GetCellDouble(Range range);

        void Internationalization();

        Workbook OpenWorkBook(string fileName);

        /// <summary>
        /// The SetCells overloads differ in target and payload. Those without a Range leave the
        /// target cell to the implementation, and the payload is a header alone, double[][] rows,
        /// or string data as string[,] or string[][].
        /// </summary>
        void SetCells(Range range, string[] header, double[][] val, string comment, bool useFrame);

        void SetCells(string[] header, double[][] val, string comment, bool useFrame);

        void SetCells(string[] header, string comment, bool useFrame);

        void SetCells(string[] header, string[,] strs, string comment, bool useFrame);

        void SetCells(string[] header, string[][] strs, string comment, bool useFrame);

        void SetCells(Range range, string[] header, string[,] strs, string comment, bool useFrame);

        void SetCommentModel(Range range, string comment);

        /// <summary>
        /// includeHeader is a string defaulting to "yes", not a bool. An omitted argument becomes
        /// "yes" only when the call goes through this interface, because C# takes optional values
        /// from the declared type of the reference.
        /// </summary>
        void SetCommentModel(Range range, string comment, string namedRange, string startRange, string endRange,
            string includeHeader = "yes");

        void SetStatus(string txt);

        void SetThumbnailDefaults(Shape shape);

        void UpdateFileNameComment(string fileName);

        bool HasMultipleParameterLinks(Range[] ranges);

        Range[] GetParameterLinks(Range[] ranges);

        Range[] GetNonParameterLinks(Range[] ranges);

        Shape AddPicture(string fileName, MsoTriState state, MsoTriState state2, int row, int column, int height,
            int width);

        void AutoWidth(Range range, int nrows, int ncols);

        void ClearCells(Range range);

        void ClearLiveLinkComments(Range range);

        void DeleteComments(IEnumerable<Comment> comments);

        int ExcelMajorVersion();

        string ExcelVersion();

        int FindEmpty(Range range);

        Range FindModelCell(bool doSelect);

        string GetCell(Range range);

        string GetCell(Worksheet workSheet, int i, int j);

        double GetCellDouble(Worksheet workSheet, int i, int j);

        string[] GetCells(Range range);

        string GetComment(Range range);

        Range[] GetLinkCells(Worksheet workSheet);

        Range[] GetLinks(Range[] ranges, bool parameterLinks);

        void InsertData<T>(Range range, T[][] val, Worksheet worksheet, int headerLine, int colnum, int rownum);

        void InsertHeader(string[] header, Worksheet activeWorkSheet, int colnum, int rownum, bool bold);

        bool Is64bit();

        void RemoveIntersectingComments(Range range, string end);

        void SetColor(Range range, string color);

        void SetComment(Range range, string comment);

        void SetCommentModel(Range range, IRennetorModelService rennetorModelService, string commentSkeleton,
            string comment, string namedRange, string startRange, string endRange, string includeHeader = "yes");

        void SetFrame(Range range, int nrows, int ncols);
    }
}
