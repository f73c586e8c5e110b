/*
 * Declares removing Excel plots and showing the first plot, and exposes the ribbon as
 * ILiveLinkRibbon.
 */
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using Util;
using RallaVik;

namespace ExcelAddIn1
{
    public interface IPlotManager
    {
        void RemoveExcelPlots();
        void ShowFirstPlot();
        ILiveLinkRibbon Ribbon { get; }
    }
}
