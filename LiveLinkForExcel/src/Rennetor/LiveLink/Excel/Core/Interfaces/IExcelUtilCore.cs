/*
 * Declares the cell, comment, picture, link and version helpers over Excel interop that IExcelUtil
 * repeats member for member. Unlike IExcelUtil, it is not IDisposable, so holders of this type
 * alone cannot dispose an implementation through it. Several reads are overloaded by either a
 * Range or a worksheet with two int indices.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using Shape = Microsoft.Office.Interop.Excel.Shape;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IExcelUtilCore
    {
        Shape AddPicture(string fileName, MsoTriState state, MsoTriState state2, int row, int column, int height, int width);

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

        /// <summary>
        /// InsertData is generic over the element type of the jagged rows, so any element type
        /// shares one signature. headerLine, colnum and rownum are plain ints, and the type sets no
        /// range on them.
        /// </summary>
        void InsertData<T>(Range range, T[][] val, Worksheet worksheet, int headerLine, int colnum, int rownum);

        void InsertHeader(string[] header, Worksheet activeWorkSheet, int colnum, int rownum, bool bold);

        bool Is64bit();

        void RemoveIntersectingComments(Range range, string end);

        void SetColor(Range range, string color);

        void SetComment(Range range, string comment);

        void SetCommentModel(Range range, IRennetorModelService rennetorModelService, string commentSkeleton, string comment, string namedRange, string startRange,
            string endRange, string includeHeader = "yes");

        void SetFrame(Range range, int nrows, int ncols);
    }
}
