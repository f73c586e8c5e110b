/*
 * Declares range and named-range helpers over Excel interop. They cover methods that take comment
 * strings and return ranges, named-range lookup, creation, update and removal, range size and
 * intersection tests, and conversion between ranges and strings. It does not inherit
 * IExcelRangeUtilCore, yet it redeclares each of that interface's members with the same signature.
 * It adds definition-type queries, a DoSelect prompt taking a WinForms Form, a GetEndRange
 * overload for a string[,] grid, and IsExternType. One class can satisfy both interfaces, but a
 * changed shared signature has to be edited in both files to keep them aligned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IExcelRangeUtil
    {
        DefinitionTypes GetCommentType(Comment comment);

        bool HasDefinitionTypes(DefinitionTypes definitionKind);

        Range[] GetDefinitionTypeRanges(DefinitionTypes definitionKind);

        Range[] GetOtherDefinitionTypeRanges();

        void ClearLiveLinkNamedRangesFromActiveSelection();

        Range DoSelect(string title, string prompt, string defaulttext, Form form);

        /// <summary>
        /// GetEndRange has three overloads: a one-dimensional string array, a rectangular string[,]
        /// grid and a jagged T[][] array. Only the grid and jagged forms take includerowheader, and
        /// all three return the end as a string rather than a Range.
        /// </summary>
        string GetEndRange(string[,] data, Range range, bool includerowheader);

        IEnumerable<Name> GetLiveLinkNamedRanges(Workbook workbook);

        int BoundingNumberOfColumns(Range range);

        int BoundingNumberOfRows(Range range);

        bool CheckEmpty(int nrows, int ncols);

        void ClearAllLiveLinkNamedRanges();

        void ClearLiveLinkNamedRanges(Range range);

        string CreateNameForRange(Workbook activeWorkbook, string nameRangePrefix);

        Range GetCommentRange(Range range);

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

        bool IsExternType(Comment comment);

        string PadNumber(int number);

        string Range2String(Range range);

        void RemoveIntersectingNamedRanges(Workbook activeWorkbook, Range newrange);

        void RemoveInvalidLiveLinkNamedRanges(Names names);

        void SetNamedRange(string name, Range range);

        Range String2Range(string str, Worksheet worksheet);

        /// <summary>
        /// Follows the Try pattern, where the bool reports success and the Range comes back through
        /// an out parameter. C# requires an implementation to assign that parameter on every return
        /// path, including failure.
        /// </summary>
        bool TryGetNameRefersToRange(Name name, out Range range);

        Range Union(Range range1, Range range2);

        void UpdateNamedRange(Worksheet activeWorksheet, string name, Range range, string end);
    }
}
