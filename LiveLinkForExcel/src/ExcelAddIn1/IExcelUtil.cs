/*
 * Declares general Excel helpers. They read cell text and numbers, and write header and data
 * blocks with optional frames, colours and auto width. They also set and clear the cell comments
 * that tie cells to a model, show status bar text, add pictures, report the Excel version and open
 * workbooks. The SetCells overloads accept a jagged double array, a 2D or jagged string array, or
 * headers alone.
 */
using System;
using System.Collections.Generic;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IExcelUtil
    {
        Excel.Shape AddPicture(string fileName, Office.MsoTriState state, Office.MsoTriState state2, int row, int column, int height, int width);
        void AutoWidth(Excel.Range range, int nrows, int ncols);
        void ClearLiveLinkCommentsFromActiveSelection();
        void ClearLiveLinkComments(Excel.Range range);
        void ClearStatus();
        void DeleteComments(IEnumerable<Excel.Comment> comments);
        int ExcelMajorVersion();
        string ExcelVersion();
        int FindEmpty(Excel.Range range);
        Excel.Range FindModelCell(bool doSelect);
        string GetCell(Excel.Range range);
        string GetCell(Excel.Worksheet ws, int i, int j);
        double GetCellDouble(Excel.Range range);
        double GetCellDouble(Excel.Worksheet ws, int i, int j);
        string[] GetCells(Excel.Range range);
        string GetComment(Excel.Range range);
        Excel.Range[] GetLinkCells(Excel.Worksheet ws);
        Excel.Worksheet GetWorkSheet(Excel.Range range);
        void Internationalization();
        bool Is64bit();
        /// <summary>
        /// Only this SetCells overload receives a target range; the other four receive none.
        /// </summary>
        void SetCells(Excel.Range range, string[] header, double[][] val, string comment, bool useFrame);
        void SetCells(string[] header, double[][] val, string comment, bool useFrame);
        void SetCells(string[] header, string comment, bool useFrame);
        void SetCells(string[] header, string[,] strs, string comment, bool useFrame);
        void SetCells(string[] header, string[][] strs, string comment, bool useFrame);
        void SetColor(Excel.Range range, string color);
        void SetComment(Excel.Range range, string comment);
        void SetCommentModel(Excel.Range range, string comment);
        /// <summary>
        /// includeHeader is text rather than a bool, and callers that omit it pass the string
        /// "yes".
        /// </summary>
        void SetCommentModel(Excel.Range range, string comment, string namedRange, string startRange, string endRange, string includeHeader = "yes");
        void SetFrame(Excel.Range range, int nrows, int ncols);
        void SetStatus(string txt);
        void SetThumbnailDefaults(Excel.Shape shape);
        void UpdateFileNameComment(string fileName);
        /// <summary>
        /// GetParameterLinks, GetNonParameterLinks and HasMultipleParameterLinks all take the same
        /// Range array as input.
        /// </summary>
        Excel.Range[] GetParameterLinks(Excel.Range[] ranges);
        Excel.Range[] GetNonParameterLinks(Excel.Range[] ranges);
        bool HasMultipleParameterLinks(Excel.Range[] ranges);
        Excel.Workbook OpenWorkBook(string fileName);
    }
}
