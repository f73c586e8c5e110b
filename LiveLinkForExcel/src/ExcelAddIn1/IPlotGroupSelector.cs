/*
 * Declares a plot group command with parameter and plot-type lists and their selected indexes, a
 * Sol array, a read-only label and a selection flag.
 */
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IPlotGroupSelector : ICommand
    {
        bool IsSelected { get; }
        string[] Parameters { get; set; }
        int ParametersSelected { get; set; }
        string[] PlotTypeData { get; set; }
        int PlotTypeSelected { get; set; }
        string[] Sol { get; set; }
        string PlotTypeLabel { get; }
    }

}
