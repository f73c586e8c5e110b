/*
 * Feeds renderer events to GarlaLiaHandler, which turns them into calls on IManagedRenderCommands
 * through a ManagedCommandsWrapper. RecordingRenderCommands logs each call and keeps the geometry
 * and mesh arguments for checking. One test raises events through Renderer with a
 * RecordingCadCallback and also checks repaint requests; the others call HandleEvent directly with
 * events built in the test. The shared geometry helper gives every geometry event the same points,
 * curves, sheets, solid and adjacency lists.
 */
using System.Collections.Generic;
using garlalia;
using mgdeventapi;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;
using Rennetor.Tests.MineLiaTests;
using Xunit;

namespace Rennetor.Tests.GarlaLiaTests
{
    /// <summary>
    /// The CAD host's render commands, recording each command.
    /// </summary>
    internal class RecordingRenderCommands : IManagedRenderCommands
    {
        public readonly List<string> Commands = new List<string>();
        /// <summary>
        /// NewRenderGeom's arguments kept by position: 0 vertexes, 1 pointMap, 2 edgeMap, 3
        /// boundaryMap, 4 domainMap, 5 edgeIndices, 6 boundaryIndices, 7 pointToDomain, 8
        /// edgeToDomain, 9 boundaryToDomain, 10 solidAdjacents. The tests index by these positions.
        /// </summary>
        public object[] Geometry;
        public List<RenderMeshData> Meshes;

        public void CreateScene(string sceneTag) { Commands.Add("create " + sceneTag); }
        public void ConnectScene(string sceneTag) { Commands.Add("connect " + sceneTag); }
        public void ClearScene(string sceneTag) { Commands.Add("clear " + sceneTag); }
        public void ClearAll() { Commands.Add("clear all"); }
        public void ClearMesh() { Commands.Add("clear mesh"); }
        public void RenderMeshCollectionCommited(List<RenderMeshData> renderMeshes) { Commands.Add("mesh"); Meshes = renderMeshes; }
        /// <summary>
        /// RenderPlot logs nothing, so a plot call never shows in Commands.
        /// </summary>
        public void RenderPlot(string plotTag, string representation, IPlotData plotData, string colorTableName, double[] colorRange, bool showLegend) { }

        public void NewRenderGeom(string label, double[] vertexes, List<double[]> curveEdges, List<double[]> boundaryEdges,
            List<int[]> boundaryTriangles, List<double[]> boundaryNormals, List<int> pointMap, List<int> edgeMap,
            List<int> boundaryMap, List<int> domainMap, List<int> edgeIndices, List<int> boundaryIndices,
            Dictionary<int, List<int>> pointToDomain, Dictionary<int, List<int>> edgeToDomain,
            Dictionary<int, List<int>> boundaryToDomain, Dictionary<int, List<int>> solidAdjacents)
        {
            Commands.Add("geometry " + label);
            Geometry = new object[] { vertexes, pointMap, edgeMap, boundaryMap, domainMap, edgeIndices, boundaryIndices, pointToDomain, edgeToDomain, boundaryToDomain, solidAdjacents };
        }
    }

    [Collection("Renderer events")]
    public class GarlaLiaHandlerTests
    {
        /// <summary>
        /// List i holds the indices adjacent to entity i, as solid 0's list of sheets 0 and 1 shows
        /// in solidAdjacents.
        /// </summary>
        private static MgdAdjacents adjacents(params int[][] lists) { return new MgdAdjacents { Adjacents = lists }; }

        /// <summary>
        /// Two points, curves of 3 and 2 points, two triangle sheets and one solid.
        /// </summary>
        private static T geometry<T>(T geom) where T : MgdEventRenderDataDrawGeom
        {
            // These vertexes are joined into the flat vertex array 0,0,0,1,0,0.
            geom.Points = new[] { new MgdRenderPoint { Vertex = new double[] { 0, 0, 0 } }, new MgdRenderPoint { Vertex = new double[] { 1, 0, 0 } } };
            geom.Curves = new[] { new MgdRenderCurve { Vertexes = new double[9] }, new MgdRenderCurve { Vertexes = new double[6] } };
            geom.Sheets = new[] {
                new MgdRenderSheet { Vertexes = new double[9], TriangleIndices = new[] { 0, 1, 2 } },
                new MgdRenderSheet { Vertexes = new double[9], TriangleIndices = new[] { 2, 1, 0 } } };
            geom.Solids = new[] { new MgdRenderSolid() };
            geom.PointToSolidAdjacents = adjacents(new[] { 0 }, new[] { 0 });
            // The second curve touches no solid, which appears as an empty list in edgeToDomain.
            geom.CurveToSolidAdjacents = adjacents(new[] { 0 }, new int[0]);
            geom.SheetToSolidAdjacents = adjacents(new[] { 0 }, new[] { 0 });
            geom.SheetToCurveAdjacents = adjacents(new[] { 0 }, new[] { 1 });
            geom.SolidToSheetAdjacents = adjacents(new[] { 0, 1 });
            return geom;
        }

        [Fact]
        public void RendererGeometryAndMeshBecomeRenderCommands()
        {
            var commands = new RecordingRenderCommands();
            // Joined as MainWindowInitializer.AttachRenderEventsHandler does it.
            var handler = new GarlaLiaHandler { ManagedCommandsWrapper = new ManagedCommandsWrapper(commands) };
            // The callback passes raised events to HandleEvent as its additional handler, and its
            // Calls log is checked at the end.
            var callback = new RecordingCadCallback { AdditionalRenderHandler = handler.HandleEvent };
            using (Renderer.NewContext(callback))
            {
                Renderer.Raise(new MgdEventCreateScene { SceneTag = "s" }, MgdRendererEventType.RenderCreateScene);
                Renderer.Raise(new MgdEventConnectScene { SceneTag = "s" }, MgdRendererEventType.RenderConnectScene);
                // PointMap 1,0 swaps the two points, and the swap reappears in pointMap and in the
                // key order of pointToDomain.
                var geom = geometry(new MgdEventRenderDataGeom { Label = "part", PointMap = new[] { 1, 0 }, EdgeMap = new[] { 0, 1 }, BoundaryMap = new[] { 0, 1 }, DomainMap = new[] { 0 } });
                // A boundary draw clears the scene first, hence clear all ahead of geometry part.
                Renderer.Raise(geom, MgdRendererEventType.RenderDataDrawBdry);
                // The edge mesh's 12 coordinates are 4 points, joined as one-based segments 1-2,
                // 2-3 and 3-4, each tagged with identity 2. The boundary triangle gets identity 5,
                // and its empty quad indices give null quadrilaterals.
                Renderer.Raise(new MgdEventRenderDataMesh
                {
                    SDim = 3,
                    RenderMeshes = new MgdRenderMesh[] {
                        new MgdRenderMeshEdge3D { DomainGeomIdentity = 2, Vertexes = new double[12] },
                        new MgdRenderMeshBoundary3D { DomainGeomIdentity = 5, Vertexes = new double[9], TriangleIndices = new[] { 1, 2, 3 }, QuadIndices = new int[0] } }
                }, MgdRendererEventType.RenderDataMesh);
                Renderer.Raise(new MgdRendererEvent(), MgdRendererEventType.RET_PAINT_REQUEST, "", MgdEventTargetType.ET_TARGET);
                Renderer.Raise(new MgdRendererEvent(), MgdRendererEventType.RET_PAINT_REQUEST, "", MgdEventTargetType.ET_TARGET);
            }

            Assert.Equal(new[] { "create s", "connect s", "clear all", "geometry part", "clear mesh", "mesh" }, commands.Commands);
            Assert.Equal(new double[] { 0, 0, 0, 1, 0, 0 }, (double[])commands.Geometry[0]);
            Assert.Equal(new[] { 1, 0 }, (List<int>)commands.Geometry[1]);
            Assert.Equal(new[] { 0, 1 }, ((Dictionary<int, List<int>>)commands.Geometry[10])[0]);
            Assert.Equal(new[] { 1, 0 }, ((Dictionary<int, List<int>>)commands.Geometry[7]).Keys);
            RenderMeshData edges = commands.Meshes[0], boundary = commands.Meshes[1];
            Assert.Equal(new[] { 1, 2, 2, 3, 3, 4 }, edges.Edges);
            Assert.Equal(new[] { 2, 2, 2 }, edges.EdgesEntities);
            Assert.Equal(new[] { 5 }, boundary.TrianglesEntities);
            Assert.Null(boundary.Quadrilaterals);
            // Scene data since the last paint request gives one repaint, then none.
            Assert.Equal(new[] { "mode 0", "mode 0", "repaint" }, callback.Calls);
        }

        [Fact]
        public void PlainGeometryGetsIdentityMapsAndRunningOneBasedIndices()
        {
            var commands = new RecordingRenderCommands();
            var handler = new GarlaLiaHandler { ManagedCommandsWrapper = new ManagedCommandsWrapper(commands) };
            // With no maps given, identity maps are used: pointMap 0,1 and domainMap 0.
            var geom = geometry(new MgdEventRenderDataDrawGeom { RendererEventType = MgdRendererEventType.RenderDataDrawBdryDomain });

            handler.HandleEvent(geom);

            Assert.Equal(new[] { "clear all", "geometry " }, commands.Commands);
            Assert.Equal(new[] { 0, 1 }, (List<int>)commands.Geometry[1]);
            Assert.Equal(new[] { 0 }, (List<int>)commands.Geometry[4]);
            // Each curve point is tagged with its curve, giving 3 points of curve 0 and 2 of curve
            // 1. Boundary indices likewise give 3 vertices for each of the two sheets.
            Assert.Equal(new[] { 0, 0, 0, 1, 1 }, (List<int>)commands.Geometry[5]);
            Assert.Equal(new[] { 0, 0, 0, 1, 1, 1 }, (List<int>)commands.Geometry[6]);
            // A curve touching no solid gives an empty entry rather than a missing key.
            Assert.Empty(((Dictionary<int, List<int>>)commands.Geometry[8])[1]);
        }

        [Fact]
        public void SceneActionsMeshDimensionsAndBadEvents()
        {
            var commands = new RecordingRenderCommands();
            var handler = new GarlaLiaHandler { ManagedCommandsWrapper = new ManagedCommandsWrapper(commands) };
            MgdEventRenderDataDrawGeom noAdjacents = geometry(new MgdEventRenderDataDrawGeom { RendererEventType = MgdRendererEventType.RenderDataDrawBdry });
            // A boundary geometry with no solid-to-sheet adjacency, used further down.
            noAdjacents.SolidToSheetAdjacents = null;

            // A clear-scene action with tag s gives clear s.
            handler.HandleEvent(new MgdEventSceneAction { RendererEventType = MgdRendererEventType.RenderClearScene, EventTargetTag = "s", SceneAction = MgdSceneActionType.RenderingClearScene });
            // RenderClearGeometry with no tag gives clear mesh, not a scene clear.
            handler.HandleEvent(new MgdEventSceneAction { RendererEventType = MgdRendererEventType.RenderClearScene, SceneAction = MgdSceneActionType.RenderClearGeometry });
            // The 2D mesh event gives nothing. The 3D one gives clear mesh, and with no meshes no
            // mesh commit follows.
            handler.HandleEvent(new MgdEventRenderDataMesh { RendererEventType = MgdRendererEventType.RenderDataMesh, SDim = 2, RenderMeshes = new MgdRenderMesh[0] });
            handler.HandleEvent(new MgdEventRenderDataMesh { RendererEventType = MgdRendererEventType.RenderDataMesh, SDim = 3, RenderMeshes = new MgdRenderMesh[0] });
            // A connect event marked as a create event gives no command.
            handler.HandleEvent(new MgdEventConnectScene { RendererEventType = MgdRendererEventType.RenderCreateScene, SceneTag = "x" });
            // Without solid-to-sheet adjacency the scene is cleared but no geometry is sent.
            handler.HandleEvent(noAdjacents);
            // An object that is not an event is ignored without throwing.
            handler.HandleEvent("not an event");

            Assert.Equal(new[] { "clear s", "clear mesh", "clear mesh", "clear all" }, commands.Commands);
        }
    }
}
