/*
 * Declares one update entry point that takes the Excel range to act on.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IModelUpdateService
    {
        void UpdateMain(Excel.Range range);
    }
}
