using System.Collections.Generic;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling
{
    /// <summary>
    /// The data of a plot, by data name (e.g. "Color"), one value per point, over its coordinates
    /// (x, y, z per point) and elements (1-based point indices).
    /// </summary>
    public interface IPlotData
    {
        Dictionary<string, List<double>> Data { get; }
        List<double> Coordinates { get; }
        List<int> Elements { get; }
    }
}
