/*
 * Declares the Excel range helpers the add-in relies on. They measure and compare ranges, convert
 * between a range and its string form, and create, find, update and clear workbook names. They
 * also collect the comments and names that overlap a range, and turn comment text back into
 * ranges. Every member takes or returns Excel interop objects (Range, Workbook, Name, Comment), so
 * callers work on workbook objects rather than plain values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IExcelRangeUtil
    {
        int BoundingNumberOfColumns(Excel.Range range);
        int BoundingNumberOfRows(Excel.Range range);
        /// <summary>
        /// CheckEmpty receives only a row and column count, while IsEmpty also receives the range
        /// to test with those counts.
        /// </summary>
        bool CheckEmpty(int nrows, int ncols);
        string CreateNameForRange(Excel.Workbook activeWorkbook, string nameRangePrefix);
        Excel.Range DoSelect(string title, string prompt, string defaulttext, Form form);
        /// <summary>
        /// Three GetEndRange overloads take the data as a 2D string array, a flat string array or a
        /// jagged array of any element type. Each also takes the range the data is measured from.
        /// Only the 2D and jagged forms take the row-header flag.
        /// </summary>
        string GetEndRange(string[,] data, Excel.Range range, bool includerowheader);
        string GetEndRange(string[] data, Excel.Range range);
        string GetEndRange<T>(T[][] data, Excel.Range range, bool includerowheader);
        IEnumerable<Excel.Comment> GetIntersectingComments(Excel.Range range);
        IEnumerable<string> GetIntersectingNamedRanges(Excel.Range range);
        Excel.Range GetIntersection(Excel.Range range1, Excel.Range range2);
        Excel.Range GetNamedRange(string name);
        /// <summary>
        /// Three members take comment text and return a range: the named range, the range itself,
        /// or the start range.
        /// </summary>
        Excel.Range GetNamedRangeFromComment(string comment);
        int GetNextFreeNumber(List<string> names);
        Excel.Range GetRangeFromComment(string comment);
        bool HasMoreThanOneColumn(Excel.Range range);
        /// <summary>
        /// Each HasMoreThanOne check has a second overload that accepts a sequence of ranges
        /// instead of a single range.
        /// </summary>
        bool HasMoreThanOneColumn(IEnumerable<Excel.Range> range);
        bool HasMoreThanOneRow(Excel.Range range);
        bool HasMoreThanOneRow(IEnumerable<Excel.Range> range);
        bool HasNamedRange(string name);
        bool IsEmpty(Excel.Range rng, int nrows, int ncols);
        bool IsEqualRange(Excel.Range r1, Excel.Range r2);
        string PadNumber(int number);
        string Range2String(Excel.Range range);
        void RemoveIntersectingNamedRanges(Excel.Workbook activeWorkbook, Excel.Range newrange);
        void SetNamedRange(string name, Excel.Range range);
        Excel.Range String2Range(string str, Excel.Worksheet worksheet);
        Excel.Range Union(Excel.Range range1, Excel.Range range2);
        void UpdateNamedRange(Excel.Range oldnamedrange, Excel.Range range, string end);
        Excel.Range[] GetNamedRangeRanges();
        Excel.Range GetExpressionRange(Excel.Range range, string expression, int numberOfRows);
        /// <summary>
        /// Follows the Try pattern: the bool result reports whether a range was obtained for the
        /// name, and the out parameter carries it.
        /// </summary>
        bool TryGetNameRefersToRange(Excel.Name name, out Excel.Range range);
        Excel.Range GetStartRangeFromComment(string comment);
        void ClearAllLiveLinkNamedRanges();
        void ClearLiveLinkNamedRangesFromActiveSelection();
        void ClearLiveLinkNamedRanges(Excel.Range range);
        Excel.Range GetCommentRange(Excel.Range range);
    }
}
