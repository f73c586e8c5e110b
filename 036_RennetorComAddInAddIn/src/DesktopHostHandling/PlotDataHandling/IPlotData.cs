using System.Collections.Generic;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling
{
    /// <summary>
    /// The data of a plot, by data name (e.g. "Color"), one value per point.
    /// </summary>
    public interface IPlotData
    {
        Dictionary<string, List<double>> Data { get; }
    }
}
