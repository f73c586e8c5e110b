/*
 * Declares the core range and named-range helpers over Excel interop, each of which
 * IExcelRangeUtil redeclares with the same signature without inheriting this interface. They cover
 * range size and emptiness checks, name creation and numbering, and lookup, update and removal of
 * named ranges. They also convert between comment or string text and ranges, and compute
 * intersection, union and equality of ranges.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IExcelRangeUtilCore
    {
        int BoundingNumberOfColumns(Range range);

        int BoundingNumberOfRows(Range range);

        bool CheckEmpty(int nrows, int ncols);

        void ClearAllLiveLinkNamedRanges();

        void ClearLiveLinkNamedRanges(Range range);

        string CreateNameForRange(Workbook activeWorkbook, string nameRangePrefix);

        Range GetCommentRange(Range range);

        /// <summary>
        /// GetEndRange comes in a string[] form and a generic jagged T[][] form. Only the jagged
        /// form takes includerowheader, and both return the end as a string rather than a Range.
        /// </summary>
        string GetEndRange(string[] data, Range range);

        string GetEndRange<T>(T[][] data, Range range, bool includerowheader);

        Range GetExpressionRange(Range range, string expression, int numberOfRows);

        IEnumerable<Comment> GetIntersectingComments(Range range);

        IEnumerable<string> GetIntersectingNamedRanges(Range range);

        Range GetIntersection(Range range1, Range range2);

        Range GetNamedRange(string name);

        IEnumerable<Name> GetNamedRange(Workbook workbook, Func<string, bool> predicate);

        Range GetNamedRangeFromComment(string comment);

        Range[] GetNamedRangeRanges();

        int GetNextFreeNumber(List<string> names);

        Range GetRangeFromComment(string comment);

        Range GetStartRangeFromComment(string comment);

        Range GetTopLeftCell(Range range);

        bool HasMoreThanOneColumn(Range range);

        bool HasMoreThanOneColumn(IEnumerable<Range> range);

        bool HasMoreThanOneRow(Range range);

        bool HasMoreThanOneRow(IEnumerable<Range> range);

        bool HasNamedRange(string name);

        bool IsEmpty(Range rng, int nrows, int ncols);

        bool IsEqualRange(Range r1, Range r2);

        string PadNumber(int number);

        string Range2String(Range range);

        void RemoveIntersectingNamedRanges(Workbook activeWorkbook, Range newrange);

        void RemoveInvalidLiveLinkNamedRanges(Names names);

        void SetNamedRange(string name, Range range);

        Range String2Range(string str, Worksheet worksheet);

        /// <summary>
        /// Try-pattern lookup: the bool reports success, and C# requires the out Range to be
        /// assigned on every return path, even on failure.
        /// </summary>
        bool TryGetNameRefersToRange(Name name, out Range range);

        Range Union(Range range1, Range range2);

        void UpdateNamedRange(Worksheet activeWorksheet, string name, Range range, string end);
    }

}
