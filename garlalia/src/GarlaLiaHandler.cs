/*
 * Receives renderer events, handles them one at a time under a lock and routes each by its event
 * type. Scene connect, create and clear requests go straight to the render commands held by
 * ManagedCommandsWrapper. Plot events go to PlotEvents, geometry events go to GeomEvents, and mesh
 * events go to MeshEvents together with this handler. For meshes the handler also builds the
 * collection: MeshEvents starts it here, adds pieces through AddRenderMeshEdges and
 * AddRenderMeshBoundaries, and then reads it back with GetRenderMeshes. ManagedCommandsWrapper
 * must be assigned before events arrive, because every active branch uses it.
 */
using System;
using System.Collections.Generic;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;
using mgdeventapi;
using garlalia.ManagedRenderEvents;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;

namespace garlalia
{
    /// <summary>
    /// Because it derives from MarshalByRefObject, callers in another application domain reach this
    /// instance through a proxy, so they share its lock and mesh list.
    /// </summary>
    public class GarlaLiaHandler : MarshalByRefObject
    {
        public ManagedCommandsWrapper ManagedCommandsWrapper { get; set; }

        /// <summary>
        /// Anything that is not an MgdRendererEvent, including null, is dropped without effect.
        /// </summary>
        public void HandleEvent(object obj)
        {
            MgdRendererEvent evt = obj as MgdRendererEvent;
            if (evt != null)
                this.HandleEvent(evt);
        }

        private void HandleEvent(MgdRendererEvent mgdRendererEvent)
        {
            // Locking on the instance serializes events, so one event cannot replace the mesh list
            // while another is still filling it.
            lock (this)
            {
                try
                {
                    string eventTargetTag = mgdRendererEvent.EventTargetTag;
                    switch (mgdRendererEvent.RendererEventType)
                    {
                        case MgdRendererEventType.RenderConnectScene:
                            // If the event is not the expected subtype, the case does nothing;
                            // create and clear below follow the same pattern.
                            MgdEventConnectScene mgdEventConnectScene = mgdRendererEvent as MgdEventConnectScene;
                            if (mgdEventConnectScene != null)
                                this.ManagedCommandsWrapper.ManagedRenderCommands.ConnectScene(mgdEventConnectScene.SceneTag);
                            break;
                        case MgdRendererEventType.RenderPlot:
                            PlotEvents.HandlePlotEvents(ManagedCommandsWrapper, mgdRendererEvent, eventTargetTag);
                            break;
                        case MgdRendererEventType.RenderCreateScene:
                            MgdEventCreateScene mgdEventCreateScene = mgdRendererEvent as MgdEventCreateScene;
                            if (mgdEventCreateScene != null)
                                this.ManagedCommandsWrapper.ManagedRenderCommands.CreateScene(mgdEventCreateScene.SceneTag);
                            break;
                        case MgdRendererEventType.RenderDeleteScene:
                            break;
                        case MgdRendererEventType.RenderDataDrawBdry:
                            GeomEvents.HandleGeomEvents(ManagedCommandsWrapper.ManagedRenderCommands, mgdRendererEvent, eventTargetTag);
                            break;
                        case MgdRendererEventType.RenderDataDrawGeom:
                            GeomEvents.HandleGeomEvents(ManagedCommandsWrapper.ManagedRenderCommands, mgdRendererEvent, eventTargetTag);
                            break;
                        case MgdRendererEventType.RenderPlotCrossSectionData:
                            PlotEvents.HandlePlotEvents(ManagedCommandsWrapper, mgdRendererEvent, eventTargetTag);
                            break;
                        case MgdRendererEventType.RenderPlotData:
                            PlotEvents.HandlePlotEvents(ManagedCommandsWrapper, mgdRendererEvent, eventTargetTag);
                            break;
                        case MgdRendererEventType.RenderDataDrawBdryDomain:
                            GeomEvents.HandleGeomEvents(ManagedCommandsWrapper.ManagedRenderCommands, mgdRendererEvent, eventTargetTag);
                            break;
                        case MgdRendererEventType.RenderDataDrawGeomDomain:
                            break;
                        case MgdRendererEventType.RenderDataDrawGeomOverlayMarkerImage:
                            GeomEvents.HandleGeomEvents(ManagedCommandsWrapper.ManagedRenderCommands, mgdRendererEvent, eventTargetTag);
                            break;
                        case MgdRendererEventType.RenderLightingUpdate:
                            break;
                        case MgdRendererEventType.RenderDataMesh:
                            // MeshEvents also receives this handler, because it builds the mesh
                            // collection through the methods below.
                            MeshEvents.HandleMeshEvents(this, ManagedCommandsWrapper, mgdRendererEvent);
                            break;
                        case MgdRendererEventType.RenderDataDrawMeshEdge:
                            break;
                        case MgdRendererEventType.RenderDataDrawMeshFace:
                            break;
                        case MgdRendererEventType.RenderPlotVectorData:
                            PlotEvents.HandlePlotEvents(ManagedCommandsWrapper, mgdRendererEvent, eventTargetTag);
                            break;
                        case MgdRendererEventType.RenderPlotCrossSectionVectorData:
                            PlotEvents.HandlePlotEvents(ManagedCommandsWrapper, mgdRendererEvent, eventTargetTag);
                            break;
                        case MgdRendererEventType.RenderPlotMultiSlicePlotData:
                            PlotEvents.HandlePlotEvents(ManagedCommandsWrapper, mgdRendererEvent, eventTargetTag);
                            break;
                        case MgdRendererEventType.RenderDataCreateMesh:
                            break;
                        case MgdRendererEventType.RenderClearScene:
                            // The scene action picks the command: RenderingClearScene clears the
                            // scene named by the event's target tag, RenderClearGeometry clears
                            // only the mesh, and any other action leaves things as they are.
                            MgdEventSceneAction mgdEventSceneAction = mgdRendererEvent as MgdEventSceneAction;
                            if (mgdEventSceneAction != null)
                            {
                                if (MgdSceneActionType.RenderingClearScene.Equals(mgdEventSceneAction.SceneAction))
                                    ManagedCommandsWrapper.ManagedRenderCommands.ClearScene(mgdEventSceneAction.EventTargetTag);
                                else if (MgdSceneActionType.RenderClearGeometry.Equals(mgdEventSceneAction.SceneAction))
                                    ManagedCommandsWrapper.ManagedRenderCommands.ClearMesh();
                            }
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Must be called before AddRenderMeshEdges or AddRenderMeshBoundaries, which silently do
        /// nothing while no collection exists; each call gives this handler a new empty list.
        /// </summary>
        public void NewRenderMeshCollection()
        {
            m_renderMeshes = new List<RenderMeshData>();
        }
        /// <summary>
        /// This is null until the first NewRenderMeshCollection call, so GetRenderMeshes returns
        /// null before then.
        /// </summary>
        List<RenderMeshData> m_renderMeshes = null;

        /// <summary>
        /// Reads the coordinates as consecutive x, y, z points forming one polyline and joins each
        /// point to the next with 1-based index pairs. For example, 9 coordinates make 3 points, so
        /// the loop runs i = 1 to 2 and gives edges [1, 2, 2, 3]. Fewer than two points give no
        /// edges.
        /// </summary>
        public void AddRenderMeshEdges(int renderMesh,
            int domainId, double[] coordinates)
        {
            if (m_renderMeshes == null) return;
            var r = new RenderMeshData();
            r.SetCoordinates(coordinates);
            var e= new List<int>();
            for (int i=1; i <= coordinates.Length/3-1;i++)
            {
                e.Add(i);
                e.Add(i+1);
            }
            r.SetEdges(domainId, e.ToArray());
            m_renderMeshes.Add(r);
        }
        /// <summary>
        /// Stores the coordinates and triangle indices as given, and attaches quad indices only
        /// when that array is non-empty.
        /// </summary>
        public void AddRenderMeshBoundaries(int renderMesh, int domainId,
            double[] coordinates, int[] triangleIndices,
            int[] quadIndices)
        {
            if (m_renderMeshes == null) return;
            var r = new RenderMeshData();
            r.SetCoordinates(coordinates);
            r.SetTriangleIndices(domainId, triangleIndices);
            if (quadIndices.Length>0)
                r.SetQuadIndices(domainId, quadIndices);
            m_renderMeshes.Add(r);
        }
        /// <summary>
        /// Returns the handler's own list rather than a copy.
        /// </summary>
        public List<RenderMeshData> GetRenderMeshes()
        {
            return m_renderMeshes;
        }
        /// <summary>
        /// Lets MeshEvents clear the shown mesh through this handler before it builds a new
        /// collection.
        /// </summary>
        public void ClearMesh()
        {
            ManagedCommandsWrapper.ManagedRenderCommands.ClearMesh();
        }
    }
}
