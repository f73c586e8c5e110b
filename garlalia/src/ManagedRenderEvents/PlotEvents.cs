/*
 * Takes renderer events, keeps only plot-data events, repackages their coordinates, elements and
 * node values into a mesh plot, and issues one RenderPlot call with the event's tag, type name,
 * color table, color range and legend flag.
 */
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;
using mgdeventapi;
using System.Collections.Generic;
using System.Linq;

namespace garlalia.ManagedRenderEvents
{
    /// <summary>
    /// Turns each of the renderer's plot events into one plot command, its values per node as the
    /// plot data's "Color".
    /// </summary>
    public class PlotEvents
    {
        public static void HandlePlotEvents(ManagedCommandsWrapper managedCommandsWrapper, MgdRendererEvent mgdRendererEvent, string eventTargetTag)
        {
            MgdEventRenderPlotData mgdPlotData = mgdRendererEvent as MgdEventRenderPlotData;
            // Any other kind of event is ignored, so nothing is rendered for it.
            if (mgdPlotData != null)
            {
                var plotData = new MeshPlotData(new List<RenderMeshData>())
                {
                    Coordinates = mgdPlotData.Coordinates.ToList(),
                    Elements = mgdPlotData.Elements.ToList(),
                    Data = new Dictionary<string, List<double>> { { "Color", mgdPlotData.Values.ToList() } }
                };
                // The plot type is passed as its enum name.
                managedCommandsWrapper.ManagedRenderCommands.RenderPlot(mgdPlotData.PlotTag, mgdPlotData.PlotType.ToString(), plotData,
                    mgdPlotData.ColorTableName, mgdPlotData.ColorRange, mgdPlotData.ShowLegend);
            }
        }
    }
}
