/*
 * Reads Excel's current state through a single Application object that the constructor creates via
 * COM interop. The active cell, selection, sheet and workbook are read from that object, and the
 * cell's comment text is also returned. GetActiveSheet relies on GetActiveWorkbook.
 * GetOrAddActiveSheet relies on GetActiveSheet and adds a workbook when no sheet is active.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Reflection;

namespace Rennetor.LiveLink.Excel.Core
{
	internal class ExcelActiveCore : IExcelActive
	{

		#region member variables
		private readonly Microsoft.Office.Interop.Excel.Application _ExcelApplication;
		#endregion

		public ExcelActiveCore()
		{
			_ExcelApplication = new Microsoft.Office.Interop.Excel.Application();
		}

		public Microsoft.Office.Interop.Excel.Range GetActiveCell()
		{
			Microsoft.Office.Interop.Excel.Range Cell = _ExcelApplication.ActiveCell;
			return Cell;
		}

		public string GetActiveCellComment()
		{
			Microsoft.Office.Interop.Excel.Range Cell = GetActiveCell();
			Microsoft.Office.Interop.Excel.Comment Comment = Cell != null ? Cell.Comment : null;
			// Passing Type.Missing for all three optional arguments reads the comment text without
			// changing it. An empty string is returned when there is no cell or no comment.
			String CommentString = Comment != null ? Comment.Text(Type.Missing, Type.Missing, Type.Missing) : string.Empty;
			return CommentString;
		}

		public Microsoft.Office.Interop.Excel.Range GetActiveSelection()
		{
			dynamic Selection = _ExcelApplication.Selection;
			// Selection is typed as object. The dynamic value is converted to Range at runtime.
			Microsoft.Office.Interop.Excel.Range SelectedRange = Selection;
			return SelectedRange;
		}

		public Microsoft.Office.Interop.Excel.Worksheet GetActiveSheet()
		{
			Microsoft.Office.Interop.Excel.Workbook workbook = GetActiveWorkbook();
			// The cast to object gives both branches of ?: the same type. The result is null when
			// no workbook is open.
			dynamic sheet = workbook != null ? (object)workbook.ActiveSheet : null;
			Microsoft.Office.Interop.Excel.Worksheet worksheet = sheet;
			return worksheet;
		}

		public Microsoft.Office.Interop.Excel.Workbook GetActiveWorkbook()
		{
			Microsoft.Office.Interop.Excel.Workbook Workbook = _ExcelApplication.ActiveWorkbook;
			return Workbook;
		}

		public Microsoft.Office.Interop.Excel.Worksheet GetOrAddActiveSheet()
		{
			Microsoft.Office.Interop.Excel.Worksheet Worksheet = GetActiveSheet();
			if (Worksheet == null)
			{
				Microsoft.Office.Interop.Excel.Workbooks Workbooks = _ExcelApplication.Workbooks;
				// The added workbook becomes the active one, so the following ActiveSheet read
				// returns its sheet.
				Workbooks.Add(Type.Missing);
				dynamic sheet = _ExcelApplication.ActiveSheet;
				Worksheet = sheet;
			}
			return Worksheet;
		}
	}
}
