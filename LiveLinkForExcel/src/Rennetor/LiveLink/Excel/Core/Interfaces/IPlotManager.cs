/*
 * Declares two parameterless plot calls and a read-only PlotGroupTag string.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IPlotManager
    {
        void RemoveExcelPlots();

        void ShowFirstPlot();

        string PlotGroupTag { get; }
    }
}
