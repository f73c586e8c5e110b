// Stand-in for the renderer events of the native renderer's managed face (mgdeventapi): the event
// classes and enums that MineLia's CadRenderEventListener and garlalia read, holding only the
// members they use. The native renderer is not rebuilt; these events are created by whoever
// raises them through MgdRendererEventManager.raise_OnMgdRendererEvent.
namespace mgdeventapi
{
    public delegate void MgdRendererEventHandler(MgdRendererEvent rendererEvent);

    public enum MgdEventTargetType { ET_TARGET, ET_TARGET_AREA, ET_SCENE }

    /// <summary>
    /// One member per event. The scene data events are 4 to 10, as CadRenderEventListener counts
    /// them; the RET_ members are the events that only the CAD context listens to.
    /// </summary>
    public enum MgdRendererEventType
    {
        RenderCreateScene, RenderDeleteScene, RenderConnectScene, RenderClearScene,
        RenderDataMesh, RenderDataDrawGeom, RenderDataDrawBdry, RenderDataDrawBdryDomain,
        RenderDataDrawGeomDomain, RenderDataDrawGeomOverlayMarkerImage, RenderDataCreateMesh,
        RenderDataDrawMeshEdge, RenderDataDrawMeshFace, RenderLightingUpdate,
        RenderPlot, RenderPlotData, RenderPlotCrossSectionData, RenderPlotVectorData,
        RenderPlotCrossSectionVectorData, RenderPlotMultiSlicePlotData,
        RET_RENDERDATA_MODIFIED, RET_DATA_MODIFIED, RET_SELECT, RET_MARK, RET_PAINT_REQUEST,
        RET_MOUSE_LISTENER_REQUEST_LOCK, RET_MOUSE_LISTENER_RELEASE_LOCK, RET_MOUSE_LISTENER_ATTACH,
        RET_MOUSE_LISTENER_ACTION, RET_GEOM_OVERLAY_BOOL
    }

    public class MgdRendererEvent
    {
        public MgdRendererEventType RendererEventType { get; set; }
        public MgdEventTargetType EventTargetType { get; set; }
        public string EventTargetTag { get; set; }
    }

    public enum MgdSceneType { ST_UNDEFINED, ST_GEOMETRY, ST_IMPLICIT }

    public class MgdEventCreateScene : MgdRendererEvent
    {
        public string SceneTag { get; set; }
        public MgdSceneType SceneType { get; set; }
    }

    public class MgdEventConnectScene : MgdRendererEvent
    {
        public string SceneTag { get; set; }
    }

    public class MgdEventDestroyScene : MgdRendererEvent { }

    public enum MgdSceneActionType { RenderingClearScene, RenderClearGeometry }

    public class MgdEventSceneAction : MgdRendererEvent
    {
        public MgdSceneActionType SceneAction { get; set; }
    }

    public class MgdEventRenderMask : MgdRendererEvent
    {
        public int RenderMask { get; set; }
    }

    public static class MgdRenderMasks
    {
        public const int RENDER_MESH = 2;

        public static bool IsRenderMeshIncluded(int renderMask)
        {
            return (renderMask & RENDER_MESH) != 0;
        }
    }

    public enum MgdPickTarget { PT_VERTEX, PT_EDGE, PT_FACE, PT_DOMAIN }

    public class MgdEventCanvasPickParameters : MgdRendererEvent
    {
        public MgdPickTarget PickTarget { get; set; }
    }

    public enum MgdObjectPartType { OPT_ALL, OPT_DOMAIN, OPT_BOUNTRY, OPT_EDGE, OPT_POINT }

    public enum MgdMarkType { MT_NONE }

    public class MgdEventMarkParts : MgdRendererEvent
    {
        public MgdObjectPartType PartType { get; set; }
        public bool MarkAll { get; set; }
        public MgdMarkType GetMarkType { get; set; }
        public bool GetMarkFlag { get; set; }
        public int[] GetPartIds { get; set; }
    }

    public enum MgdMouseManagerAction { MMA_ADD_LISTENER, MMA_REMOVE_LISTENER }

    public class MgdEventMouseManager : MgdRendererEvent
    {
        public MgdMouseManagerAction ActionType { get; set; }
    }

    public enum MgdEventOverlayBoolType { OBOT_RENDER_SYMBOLS }

    public class MgdEventGeomOverlayBool : MgdRendererEvent
    {
        public MgdEventOverlayBoolType Type { get; set; }
        public bool Flag { get; set; }
    }

    public class MgdEventGeomOverlayMarkerImage : MgdRendererEvent { }

    public class MgdRenderPoint
    {
        public double[] Vertex { get; set; }
    }

    public class MgdRenderCurve
    {
        public double[] Vertexes { get; set; }
    }

    public class MgdRenderSheet
    {
        public double[] Vertexes { get; set; }
        public int[] TriangleIndices { get; set; }
        public double[] Normals { get; set; }
    }

    public class MgdRenderSolid { }

    /// <summary>
    /// Entity index to the indices of its adjacent entities of another dimension.
    /// </summary>
    public class MgdAdjacents
    {
        public int[][] Adjacents { get; set; }

        public int[] GetAdjacents(int index)
        {
            return Adjacents[index];
        }
    }

    /// <summary>
    /// Geometry to draw: points, curves, sheets and solids, with their adjacencies.
    /// </summary>
    public class MgdEventRenderDataDrawGeom : MgdRendererEvent
    {
        public string Label { get; set; }
        public MgdRenderPoint[] Points { get; set; }
        public MgdRenderCurve[] Curves { get; set; }
        public MgdRenderSheet[] Sheets { get; set; }
        public MgdRenderSolid[] Solids { get; set; }
        public MgdAdjacents PointToSolidAdjacents { get; set; }
        public MgdAdjacents CurveToSolidAdjacents { get; set; }
        public MgdAdjacents SheetToSolidAdjacents { get; set; }
        public MgdAdjacents SheetToCurveAdjacents { get; set; }
        public MgdAdjacents SolidToSheetAdjacents { get; set; }
    }

    /// <summary>
    /// Geometry with the model id of each entity, by renderer index.
    /// </summary>
    public class MgdEventRenderDataGeom : MgdEventRenderDataDrawGeom
    {
        public int[] PointMap { get; set; }
        public int[] EdgeMap { get; set; }
        public int[] BoundaryMap { get; set; }
        public int[] DomainMap { get; set; }
    }

    public enum MgdRenderMeshType { MgdRenderMeshEdge3D, MgdRenderMeshBoundary3D }

    public abstract class MgdRenderMesh
    {
        public MgdRenderMeshType RenderMeshType { get; protected set; }
        public int DomainGeomIdentity { get; set; }
        public double[] Vertexes { get; set; }
    }

    public class MgdRenderMeshEdge3D : MgdRenderMesh
    {
        public MgdRenderMeshEdge3D() { RenderMeshType = MgdRenderMeshType.MgdRenderMeshEdge3D; }
    }

    public class MgdRenderMeshBoundary3D : MgdRenderMesh
    {
        public MgdRenderMeshBoundary3D() { RenderMeshType = MgdRenderMeshType.MgdRenderMeshBoundary3D; }
        public int[] TriangleIndices { get; set; }
        public int[] QuadIndices { get; set; }
    }

    public class MgdEventRenderDataMesh : MgdRendererEvent
    {
        public int SDim { get; set; }
        public MgdRenderMesh[] RenderMeshes { get; set; }
    }

    /// <summary>How a plot is drawn: triangles, lines, points coloured by their values, or arrows.</summary>
    public enum MgdPlotType { TriangleData, Lines, Scalars, Vectors }

    /// <summary>
    /// A result plot of the plot events: x, y, z per node, the elements as 1-based node indices (three
    /// per triangle, two per line, none for points and arrows, an arrow going from node 2i-1 to node
    /// 2i), one value per node, and the colour table over its range (null: the values' own).
    /// </summary>
    public class MgdEventRenderPlotData : MgdRendererEvent
    {
        public string PlotTag { get; set; }
        public MgdPlotType PlotType { get; set; }
        public double[] Coordinates { get; set; }
        public int[] Elements { get; set; }
        public double[] Values { get; set; }
        public string ColorTableName { get; set; }
        public double[] ColorRange { get; set; }
        public bool ShowLegend { get; set; }
    }
}
