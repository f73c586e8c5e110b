/*
 * Declares Excel interop getters for the active cell, its comment text, the selection, the sheet
 * and the workbook, plus GetOrAddActiveSheet, which also returns a Worksheet.
 */
using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IExcelActive
    {
        Range GetActiveCell();

        string GetActiveCellComment();

        Worksheet GetActiveSheet();

        Workbook GetActiveWorkbook();

        Worksheet GetOrAddActiveSheet();

        Range GetActiveSelection();
    }
}
