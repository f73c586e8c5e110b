/*
 * Turns the desktop's render commands into plot data sets and hands them to the GraphicsHandler,
 * which draws them in one of three render modes: geometry, mesh or results. Each drawing command
 * first clears its own mode, so new plots replace the old ones, while the clear commands only
 * forward to the handler. Geometry is built from boundary triangles and curve-edge polylines and
 * also kept on the handler as m_geometry. Result plots get a color range computed from their
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;
using Rennetor.InventorOneWindowAddIn.Graphics.PlotDataHandling;
using RenderMode = Rennetor.InventorOneWindowAddIn.Graphics.GraphicsHandler.RenderMode;
using Representations = Rennetor.InventorOneWindowAddIn.Graphics.PlotDataHandling.PlotDataSet.Representations;

namespace Rennetor.InventorOneWindowAddIn.Graphics
{
    /// <summary>
    /// The desktop's render commands in Inventor (IxteTiaHandler's ManagedCommandsHandler): its
    /// geometry, mesh and result plots drawn as client graphics by the GraphicsHandler.
    /// </summary>
    internal class RenderCommandsHandler : IManagedRenderCommands
    {
        private readonly GraphicsHandler m_graphicsHandler;

        public RenderCommandsHandler(GraphicsHandler graphicsHandler)
        {
            m_graphicsHandler = graphicsHandler;
        }

        public void CreateScene(string sceneTag) { }

        public void ConnectScene(string sceneTag) { }

        /// <summary>
        /// The scene tag is not used, so clearing any scene clears every mode.
        /// </summary>
        public void ClearScene(string sceneTag)
        {
            m_graphicsHandler.ClearAll();
        }

        public void ClearAll()
        {
            m_graphicsHandler.ClearAll();
        }

        public void ClearMesh()
        {
            m_graphicsHandler.Clear(RenderMode.Mesh);
        }

        /// <summary>
        /// Each boundary becomes a selectable triangle plot labelled with its entity (e.g. "b3"),
        /// the curve edges one line plot; they replace the geometry drawn before.
        /// </summary>
        public void NewRenderGeom(string label, double[] vertexes, List<double[]> curveEdges, List<double[]> boundaryEdges,
            List<int[]> boundaryTriangles, List<double[]> boundaryNormals,
            List<int> pointMap, List<int> edgeMap, List<int> boundaryMap, List<int> domainMap,
            List<int> edgeIndices, List<int> boundaryIndices,
            Dictionary<int, List<int>> pointToDomain, Dictionary<int, List<int>> edgeToDomain,
            Dictionary<int, List<int>> boundaryToDomain, Dictionary<int, List<int>> solidAdjacents)
        {
            // There is one plot data set per boundary, and each gets its own list copied from the
            // full vertex array, so every boundary's element indices refer to the same global node
            // numbering.
            var geometry = new List<PlotDataSet>();
            for (int boundary = 0; boundary < boundaryTriangles.Count; boundary++)
            {
                var triangles = new TrianglePlotData
                {
                    Coordinates = vertexes.ToList(),
                    Elements = boundaryTriangles[boundary].ToList(),
                    Selectable = true,
                    DisplayName = label,
                    RennetorLabel = Common.Utils.GetRennetorLabelFromDim(2) + boundaryMap[boundary]
                };
                geometry.Add(new PlotDataSet { Representation = PlotDataSet.Representations.TriangleData, PlotData = triangles, PlotFeatureId = label, Selectable = true });
            }
            if (curveEdges != null && curveEdges.Count != 0)
            {
                // Each curve edge is a polyline: a segment between each two of its points in turn.
                var lines = new LinePlotData();
                foreach (double[] edge in curveEdges)
                {
                    // first is the 1-based index of this edge's first node among the coordinates
                    // added so far. A first edge of three points (nine doubles) adds segments
                    // (1,2) and (2,3), and the next edge starts at node 4. An edge of a single
                    // point adds its node but no segment.
                    int first = lines.Coordinates.Count / 3 + 1;
                    for (int point = 1; point < edge.Length / 3; point++)
                        lines.Elements.AddRange(new[] { first + point - 1, first + point });
                    lines.Coordinates.AddRange(edge);
                }
                geometry.Add(new PlotDataSet { Representation = PlotDataSet.Representations.Lines, PlotData = lines, PlotFeatureId = label });
            }
            // Clearing before storing and plotting drops the graphics of the previous geometry,
            // and m_geometry then holds the new sets on the handler.
            m_graphicsHandler.Clear(RenderMode.Geom);
            m_graphicsHandler.m_geometry = geometry;
            m_graphicsHandler.Plot(geometry, RenderMode.Geom);
        }

        public void RenderMeshCollectionCommited(List<RenderMeshData> renderMeshes)
        {
            // The whole mesh collection becomes one plot data set under the fixed feature id
            // "mesh", replacing the mesh drawn before.
            m_graphicsHandler.Clear(RenderMode.Mesh);
            var mesh = new PlotDataSet { Representation = PlotDataSet.Representations.Mesh, PlotData = new MeshPlotData(renderMeshes), PlotFeatureId = "mesh" };
            m_graphicsHandler.Plot(new List<PlotDataSet> { mesh }, RenderMode.Mesh);
        }

        /// <summary>
        /// A result plot replaces the results drawn before. Its legend gives the range of its values
        /// that are not NaN, and so does its color table when the plot gives no range.
        /// </summary>
        public void RenderPlot(string plotTag, string representation, IPlotData plotData, string colorTableName, double[] colorRange, bool showLegend)
        {
            // Enum.Parse throws an ArgumentException for a name that is not one of
            // Representations. Mesh, Points and Scalars all fall through to ScalarPlotData.
            var kind = (Representations)Enum.Parse(typeof(Representations), representation);
            PlotData data = kind == Representations.TriangleData ? new TrianglePlotData() : kind == Representations.Lines ? new LinePlotData()
                : kind == Representations.Vectors ? new VectorPlotData() : (PlotData)new ScalarPlotData();
            data.Coordinates = plotData.Coordinates;
            data.Elements = plotData.Elements;
            data.Data = plotData.Data;
            // The data must hold a "Color" entry. NaN values are left out of the range, so values
            // 2, NaN and 5 give the range 2 to 5. If every value is NaN, Min throws an
            // InvalidOperationException.
            List<double> values = data.Data["Color"].Where(value => !double.IsNaN(value)).ToList();
            double[] range = { values.Min(), values.Max() };
            // A given colorRange wins for the color table, but the legend's DataRange is always
            // the data's own range.
            var result = new List<PlotDataSet> { new PlotDataSet { Representation = kind, PlotData = data, PlotFeatureId = plotTag, ColorTableName = colorTableName,
                ColorRange = colorRange ?? range, DataRange = range, ShowLegend = showLegend } };
            m_graphicsHandler.Clear(RenderMode.Results);
            m_graphicsHandler.Plot(result, RenderMode.Results);
            m_graphicsHandler.Plot(result);
        }
    }
}
