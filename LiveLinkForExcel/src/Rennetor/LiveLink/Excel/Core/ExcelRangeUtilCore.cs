using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    /// <summary>
    /// The range operations the add-in shares (missing from the sources; written from its callers):
    /// sizes and ends of the blocks it writes, the named ranges it keeps over them (names
    /// "LLfEx_0001" ...), and the ranges its cell comments record ("namedrange", "startrange",
    /// "endrange"). ExcelRangeUtil adds the ribbon's selection helpers.
    /// </summary>
    public class ExcelRangeUtilCore : IExcelRangeUtilCore
    {
        protected IConstants _Constants;
        protected IExcelActive _Active;

        protected ExcelRangeUtilCore()
        {
        }

        public ExcelRangeUtilCore(ICoreServiceBuilder builder)
        {
            if (builder == null)
            {
                throw new ArgumentNullException(nameof(builder));
            }

            _Constants = builder.CreateConstants();
            _Active = builder.CreateExcelActive();
        }

        public int BoundingNumberOfColumns(Range range)
        {
            Range last = range.Cells[range.Count];
            return last.Column - range.Column + 1;
        }

        public int BoundingNumberOfRows(Range range)
        {
            Range last = range.Cells[range.Count];
            return last.Row - range.Row + 1;
        }

        public bool CheckEmpty(int nrows, int ncols)
        {
            return nrows == 0 || ncols == 0;
        }

        public void ClearAllLiveLinkNamedRanges()
        {
            foreach (Name name in LiveLinkNames(_Active.GetActiveWorkbook()))
            {
                name.Delete();
            }
        }

        /// <summary>Deletes the add-in's names over any cell of the range.</summary>
        public void ClearLiveLinkNamedRanges(Range range)
        {
            if (range != null)
            {
                RemoveIntersectingNamedRanges((Workbook)((Worksheet)range.Parent).Parent, range);
            }
        }

        /// <summary>The prefix with the lowest number that no name of the workbook has yet.</summary>
        public string CreateNameForRange(Workbook activeWorkbook, string nameRangePrefix)
        {
            var names = GetNamedRange(activeWorkbook, n => n.StartsWith(nameRangePrefix))
                .Select(n => n.Name.Substring(nameRangePrefix.Length)).ToList();
            return nameRangePrefix + PadNumber(GetNextFreeNumber(names));
        }

        /// <summary>
        /// The cells of the range that span all its commented cells (from the first to the last row and column that
        /// hold one); null if none does.
        /// </summary>
        public Range GetCommentRange(Range range)
        {
            if (range == null)
            {
                return null;
            }

            Worksheet sheet = range.Parent;
            return range.Cast<Range>().Where(cell => cell.Comment != null)
                .Aggregate((Range)null, (found, cell) => found == null ? cell : sheet.Range[found, cell]);
        }

        /// <summary>The address of the last cell of a header row written from range.</summary>
        public string GetEndRange(string[] data, Range range)
        {
            return range.Offset[0, data.Length - 1].Address[XlReferenceStyle.xlA1];
        }

        /// <summary>The address of the last cell of rows written from range, below a header row if there is one.</summary>
        public string GetEndRange<T>(T[][] data, Range range, bool includerowheader)
        {
            var npos = includerowheader ? data.Length : data.Length - 1;
            return range.Offset[npos, data[0].Length - 1].Address[XlReferenceStyle.xlA1];
        }

        /// <summary>
        /// The value cell (second column) of the row, among the first numberOfRows of range, whose
        /// name or value is the expression; null if no row has it.
        /// </summary>
        public Range GetExpressionRange(Range range, string expression, int numberOfRows)
        {
            for (int i = 0; i < numberOfRows; i++)
            {
                string name = Convert.ToString(range.Offset[i, 0].Value2);
                string value = Convert.ToString(range.Offset[i, 1].Value2);
                if (string.Equals(name?.Trim(), expression?.Trim()) || string.Equals(value?.Trim(), expression?.Trim()))
                {
                    return range.Offset[i, 1];
                }
            }

            return null;
        }

        /// <summary>
        /// The comments on the range's cells but its first: a block written from its first cell
        /// keeps the comment that describes it there.
        /// </summary>
        public IEnumerable<Comment> GetIntersectingComments(Range range)
        {
            Worksheet sheet = range.Parent;
            Range first = GetTopLeftCell(range);
            return sheet.Comments.Cast<Comment>()
                .Where(c => GetIntersection(c.Parent, range) != null && !IsEqualRange(c.Parent, first)).ToList();
        }

        public IEnumerable<string> GetIntersectingNamedRanges(Range range)
        {
            Workbook workbook = ((Worksheet)range.Parent).Parent;
            return IntersectingNames(workbook, range).Select(n => n.Name).ToList();
        }

        /// <summary>The cells the two ranges share; null when they share none or lie on different sheets.</summary>
        public Range GetIntersection(Range range1, Range range2)
        {
            if (range1 == null || range2 == null || ((Worksheet)range1.Parent).Name != ((Worksheet)range2.Parent).Name)
            {
                return null;
            }

            return range1.Application.Intersect(range1, range2);
        }

        public Range GetNamedRange(string name)
        {
            var found = GetNamedRange(_Active.GetActiveWorkbook(), n => n == name).FirstOrDefault();
            Range range = null;
            return found != null && TryGetNameRefersToRange(found, out range) ? range : null;
        }

        public IEnumerable<Name> GetNamedRange(Workbook workbook, Func<string, bool> predicate)
        {
            return workbook.Names.Cast<Name>().Where(n => predicate(n.Name)).ToList();
        }

        public Range GetNamedRangeFromComment(string comment)
        {
            string name = new PropertiesUtil(comment).Get("namedrange");
            return string.IsNullOrEmpty(name) ? null : GetNamedRange(name);
        }

        public Range[] GetNamedRangeRanges()
        {
            var ranges = new List<Range>();
            foreach (Name name in LiveLinkNames(_Active.GetActiveWorkbook()))
            {
                Range range;
                if (TryGetNameRefersToRange(name, out range))
                {
                    ranges.Add(range);
                }
            }

            return ranges.ToArray();
        }

        /// <summary>The lowest number from 1 on that none of the names (numbers as text) has.</summary>
        public int GetNextFreeNumber(List<string> names)
        {
            var used = new HashSet<int>();
            foreach (var name in names)
            {
                int number;
                if (int.TryParse(name, out number))
                {
                    used.Add(number);
                }
            }

            int next = 1;
            while (used.Contains(next))
            {
                next++;
            }

            return next;
        }

        /// <summary>The block from the comment's start range to its end range on the active sheet; null if it records none.</summary>
        public Range GetRangeFromComment(string comment)
        {
            var properties = new PropertiesUtil(comment);
            string start = properties.Get("startrange");
            string end = properties.Get("endrange");
            if (string.IsNullOrEmpty(start) || string.IsNullOrEmpty(end))
            {
                return null;
            }

            return _Active.GetActiveSheet().Range[start, end];
        }

        public Range GetStartRangeFromComment(string comment)
        {
            string start = new PropertiesUtil(comment).Get("startrange");
            return string.IsNullOrEmpty(start) ? null : _Active.GetActiveSheet().Range[start];
        }

        public Range GetTopLeftCell(Range range)
        {
            return range.Cells[1, 1];
        }

        public bool HasMoreThanOneColumn(Range range)
        {
            return BoundingNumberOfColumns(range) > 1;
        }

        public bool HasMoreThanOneColumn(IEnumerable<Range> range)
        {
            return range.Any(HasMoreThanOneColumn);
        }

        public bool HasMoreThanOneRow(Range range)
        {
            return BoundingNumberOfRows(range) > 1;
        }

        public bool HasMoreThanOneRow(IEnumerable<Range> range)
        {
            return range.Any(HasMoreThanOneRow);
        }

        public bool HasNamedRange(string name)
        {
            return GetNamedRange(name) != null;
        }

        /// <summary>True when no cell of the nrows x ncols block from rng's first cell holds a value.</summary>
        public bool IsEmpty(Range rng, int nrows, int ncols)
        {
            if (CheckEmpty(nrows, ncols))
            {
                return true;
            }

            return rng.Resize[nrows, ncols].Cast<Range>().All(cell => cell.Value2 == null);
        }

        /// <summary>Two ranges are equal when both exist and cover the same cells of the same sheet.</summary>
        public bool IsEqualRange(Range r1, Range r2)
        {
            return r1 != null && r2 != null && ((Worksheet)r1.Parent).Name == ((Worksheet)r2.Parent).Name &&
                   r1.Address[true, true] == r2.Address[true, true];
        }

        public string PadNumber(int number)
        {
            return number.ToString().PadLeft(_Constants.NameRangePadding, '0');
        }

        public virtual string Range2String(Range range)
        {
            return range == null ? "" : range.Address[false, false, XlReferenceStyle.xlA1];
        }

        public void RemoveIntersectingNamedRanges(Workbook activeWorkbook, Range newrange)
        {
            foreach (Name name in IntersectingNames(activeWorkbook, newrange))
            {
                name.Delete();
            }
        }

        public void RemoveInvalidLiveLinkNamedRanges(Names names)
        {
            foreach (Name name in names.Cast<Name>().Where(n => n.Name.StartsWith(_Constants.NameRangePrefix)).ToList())
            {
                Range range;
                if (!TryGetNameRefersToRange(name, out range))
                {
                    name.Delete();
                }
            }
        }

        public void SetNamedRange(string name, Range range)
        {
            ((Workbook)((Worksheet)range.Parent).Parent).Names.Add(name, range);
        }

        /// <summary>The range the address names on the worksheet; null if the text is no address.</summary>
        public Range String2Range(string str, Worksheet worksheet)
        {
            try
            {
                return worksheet.Range[str];
            }
            catch (COMException)
            {
                return null;
            }
        }

        /// <summary>False when the name refers to no range any more (its cells or sheet were deleted).</summary>
        public bool TryGetNameRefersToRange(Name name, out Range range)
        {
            try
            {
                range = name.RefersToRange;
            }
            catch (COMException)
            {
                range = null;
            }

            return range != null;
        }

        public Range Union(Range range1, Range range2)
        {
            if (range1 == null)
            {
                return range2;
            }

            return range2 == null ? range1 : range1.Application.Union(range1, range2);
        }

        /// <summary>Defines the name over the block from range to the end address.</summary>
        public void UpdateNamedRange(Worksheet activeWorksheet, string name, Range range, string end)
        {
            SetNamedRange(name, activeWorksheet.Range[range, end]);
        }

        private IEnumerable<Name> LiveLinkNames(Workbook workbook)
        {
            return GetNamedRange(workbook, n => n.StartsWith(_Constants.NameRangePrefix));
        }

        private IEnumerable<Name> IntersectingNames(Workbook workbook, Range range)
        {
            var found = new List<Name>();
            foreach (Name name in LiveLinkNames(workbook))
            {
                Range refersTo;
                if (TryGetNameRefersToRange(name, out refersTo) && GetIntersection(refersTo, range) != null)
                {
                    found.Add(name);
                }
            }

            return found;
        }
    }
}
