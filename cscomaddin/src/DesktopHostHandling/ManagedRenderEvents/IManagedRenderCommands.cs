using System.Collections.Generic;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents
{
    /// <summary>
    /// The render commands that the desktop's renderer events turn into, carried out by the CAD
    /// host: scenes, the geometry to draw, the mesh and the result plots.
    /// </summary>
    public interface IManagedRenderCommands
    {
        void CreateScene(string sceneTag);

        void ConnectScene(string sceneTag);

        void ClearScene(string sceneTag);

        void ClearAll();

        void ClearMesh();

        /// <summary>
        /// New geometry. Point indices are 1-based over all vertexes of their kind; the maps give
        /// the model id of each entity by renderer index, and the adjacency maps are keyed by
        /// those ids.
        /// </summary>
        void NewRenderGeom(string label, double[] vertexes, List<double[]> curveEdges, List<double[]> boundaryEdges,
            List<int[]> boundaryTriangles, List<double[]> boundaryNormals,
            List<int> pointMap, List<int> edgeMap, List<int> boundaryMap, List<int> domainMap,
            List<int> edgeIndices, List<int> boundaryIndices,
            Dictionary<int, List<int>> pointToDomain, Dictionary<int, List<int>> edgeToDomain,
            Dictionary<int, List<int>> boundaryToDomain, Dictionary<int, List<int>> solidAdjacents);

        /// <summary>
        /// The whole mesh, once all its pieces are collected.
        /// </summary>
        void RenderMeshCollectionCommited(List<RenderMeshData> renderMeshes);

        /// <summary>
        /// A result plot: its values per point are the data's "Color", drawn as "TriangleData",
        /// "Lines", "Scalars" (points) or "Vectors", coloured by the named colour table over the
        /// range (null: the values' own), with or without its legend.
        /// </summary>
        void RenderPlot(string plotTag, string representation, IPlotData plotData, string colorTableName, double[] colorRange, bool showLegend);
    }
}
