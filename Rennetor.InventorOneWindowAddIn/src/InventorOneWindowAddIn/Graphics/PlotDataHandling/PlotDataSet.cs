using System.Collections.Generic;
using System.Linq;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;

namespace Rennetor.InventorOneWindowAddIn.Graphics.PlotDataHandling
{
    /// <summary>
    /// One plot of a plot feature as the CAD host draws it: its data, how it is represented and
    /// colored, and the graphics object made for it.
    /// </summary>
    public class PlotDataSet
    {
        public enum Representations { Mesh, Points, TriangleData, Vectors, Lines, Scalars }

        public enum PlotTypes { Default, Edge3DTube, Edge3DRibbon }

        public Representations Representation { get; set; }
        public PlotTypes PlotType { get; set; }
        public IPlotData PlotData { get; set; }
        public string PlotFeatureId { get; set; } = "";

        /// <summary>Empty when the plot has no color table; "_uniform_N" gives the color N.</summary>
        public string ColorTableName { get; set; } = "";
        /// <summary>Min and max of the color table, or null for the data's own range.</summary>
        public double[] ColorRange { get; set; }
        public double[,] ColorIntervals { get; set; }
        public bool isContinuos { get; set; } = true;
        public bool isColorSet { get; set; }
        public int? UniformColor { get; set; }
        public bool isReverseColorTable { get; set; }
        public bool isSymmetricColorTable { get; set; }

        /// <summary>Min and max shown on the legend.</summary>
        public double[] DataRange { get; set; }
        public double[] IsoLevels { get; set; }
        public bool ShowLegend { get; set; }
        public bool Selectable { get; set; }
        public bool SkipPlot { get; set; }
        public object CreatedGraphicsObject { get; set; }
    }

    /// <summary>
    /// Coordinates (x, y, z per node), the elements over them (1-based node indices) and the data
    /// by name, one value per node.
    /// </summary>
    public abstract class PlotData : IPlotData
    {
        public List<double> Coordinates { get; set; } = new List<double>();
        public List<int> Elements { get; set; } = new List<int>();
        public Dictionary<string, List<double>> Data { get; set; } = new Dictionary<string, List<double>>();
    }

    public enum NormalsBinding { PerNode, Overall }

    /// <summary>Triangles, three node indices each; a selectable one is geometry that can be picked.</summary>
    public class TrianglePlotData : PlotData
    {
        public List<double> Normals { get; set; }
        public List<int> NormalIndicies { get; set; }
        public NormalsBinding NormalsBinding { get; set; }
        public bool Selectable { get; set; }
        public string DisplayName { get; set; }
        /// <summary>The entity the triangles are, e.g. "b3" for boundary 3.</summary>
        public string RennetorLabel { get; set; }

        /// <summary>
        /// Drops the triangles that touch a node whose value of the data is NaN.
        /// </summary>
        public void FilterElementsFromNaN(string dataName)
        {
            List<double> values = Data[dataName];
            var kept = new List<int>();
            for (int i = 0; i + 2 < Elements.Count; i += 3)
            {
                int[] triangle = { Elements[i], Elements[i + 1], Elements[i + 2] };
                if (triangle.All(node => !double.IsNaN(values[node - 1])))
                    kept.AddRange(triangle);
            }
            Elements = kept;
        }
    }

    /// <summary>Line segments, two node indices each.</summary>
    public class LinePlotData : PlotData { }

    /// <summary>Points, one per node.</summary>
    public class PointPlotData : PlotData { }

    /// <summary>Arrows, from node 2i-1 to node 2i.</summary>
    public class VectorPlotData : PlotData { }

    /// <summary>Values at points, drawn as colored points.</summary>
    public class ScalarPlotData : PlotData { }
}
