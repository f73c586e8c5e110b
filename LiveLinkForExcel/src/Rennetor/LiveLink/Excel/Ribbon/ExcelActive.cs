namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using Microsoft.Office.Interop.Excel;
    using Core.Interfaces;
    using System.Reflection;
    using Application = Microsoft.Office.Interop.Excel.Application;

    /// <summary>
    /// ExcelActive retrieves active Excel elements and their values.
    /// </summary>
    public class ExcelActive : IExcelActive
    {
        /// <summary>
        /// Only dependency; every accessor below reads the Excel application through it, so it is
        /// checked once here rather than on each call.
        /// </summary>
        private readonly IExcelAddinGlobals _Globals;

        public ExcelActive(IExcelAddinGlobals globals)
        {
            if (globals == null)
            {
                throw new ArgumentNullException("globals");
            }

            _Globals = globals;
        }

        /// <summary>
        /// get_ActiveCell - get the active cell
        /// </summary>
        public Range GetActiveCell()
        {
            GetActiveSheet();
            // This reads the static Globals.ThisAddIn, not the injected _Globals, so the cell
            // always comes from the running add-in whatever globals were passed in. The sheet
            // fetched above is discarded.
            var cell = Globals.ThisAddIn.Application.ActiveCell;
            return cell;
        }

        /// <summary>
        /// getActiveSheet - get the active sheet
        /// </summary>
        public Worksheet GetActiveSheet()
        {
            ThisAddIn addin = _Globals.ThisAddIn;
            var app = addin.Application;
            var sheet = app.ActiveSheet;
            return sheet;
        }

        /// <summary>
        /// getActiveWorkbook - get the active workbook
        /// </summary>
        public Workbook GetActiveWorkbook()
        {
            ThisAddIn addin = _Globals.ThisAddIn;
            var app = addin.Application;
            var wb = app.ActiveWorkbook;

            return wb;
        }

        /// <summary>
        /// getOrAddActiveSheet - get or add new sheet
        /// </summary>
        public Worksheet GetOrAddActiveSheet()
        {
            ThisAddIn addin = _Globals.ThisAddIn;
            var app = addin.Application;
            Worksheet sheet = app.ActiveSheet;

            // With no workbook open, ActiveSheet is null. Adding a blank workbook makes its first
            // sheet active, so the caller always gets a sheet back.
            if (sheet == null)
            {
                app.Workbooks.Add(Missing.Value);
                sheet = app.ActiveSheet;
            }

            return sheet;
        }

        /// <summary>
        /// getActiveCellComment - get the comment in the active cell
        /// </summary>
        public string GetActiveCellComment()
        {
            var cell = GetActiveCell();
            var comment = cell.Comment;
            // A cell without a comment yields an empty string rather than null, so callers can
            // test the text without a null check.
            var text = comment != null ? comment.Text() : string.Empty;
            return text;
        }

        /// <summary>
        /// getActiveSelection - get the selected range
        /// </summary>
        public Range GetActiveSelection()
        {
            ThisAddIn addin = _Globals.ThisAddIn;
            var app = addin.Application;
            // Selection can be a chart or shape as well as cells; the as-cast then returns null,
            // and callers must allow for that.
            var selection = app.Selection as Range;

            return selection;
        }
    }
}
