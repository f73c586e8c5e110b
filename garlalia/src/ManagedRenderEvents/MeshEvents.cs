/*
 * Rebuilds the 3D mesh from a mesh render event. It clears the current mesh, collects edge and
 * boundary pieces into the GarlaLiaHandler's collection, and commits that collection to the render
 * commands.
 */
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using mgdeventapi;
using System;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;

namespace garlalia.ManagedRenderEvents
{
    public class MeshEvents
    {
        public static void HandleMeshEvents(GarlaLiaHandler managedRenderDataEventsHandler, ManagedCommandsWrapper managedCommandsWrapper, MgdRendererEvent mgdRendererEvent)
        {
            if (MgdRendererEventType.RenderDataMesh.Equals(mgdRendererEvent.RendererEventType))
            {
                MgdEventRenderDataMesh mgdRenderDataMeshEventData = mgdRendererEvent as MgdEventRenderDataMesh;
                if (mgdRenderDataMeshEventData != null)
                {
                    // Events of any other spatial dimension are ignored completely, and the
                    // current mesh stays in place.
                    if (mgdRenderDataMeshEventData.SDim ==3)
                    {
                        managedRenderDataEventsHandler.ClearMesh();
                        // An event with no render meshes still clears the current mesh, but
                        // nothing new is committed.
                        if (mgdRenderDataMeshEventData.RenderMeshes.Length>0)
                        {
                            // The collection has to exist before the add calls, which otherwise
                            // drop their data.
                            managedRenderDataEventsHandler.NewRenderMeshCollection();
                            int renderMesh = 0;
                            foreach( var m in mgdRenderDataMeshEventData.RenderMeshes)
                            {
                                // Pieces of any other mesh type are skipped, but renderMesh still
                                // advances, so it counts every piece in the event.
                                if (MgdRenderMeshType.MgdRenderMeshEdge3D.Equals(m.RenderMeshType))
                                {
                                    var m3De = m as MgdRenderMeshEdge3D;
                                    var vtxs = m3De.Vertexes;
                                    managedRenderDataEventsHandler.AddRenderMeshEdges(renderMesh,
                                        m3De.DomainGeomIdentity,vtxs);
                                }
                                else if (MgdRenderMeshType.MgdRenderMeshBoundary3D.Equals(m.RenderMeshType))
                                {
                                    var m3Db = m as MgdRenderMeshBoundary3D;
                                    var vtxs = m3Db.Vertexes;
                                    managedRenderDataEventsHandler.AddRenderMeshBoundaries(renderMesh,
                                        m3Db.DomainGeomIdentity, vtxs,
                                        m3Db.TriangleIndices, m3Db.QuadIndices);
                                }
                                renderMesh++;
                            }
                            // The committed list is the handler's own collection, read back only
                            // after all pieces were added.
                            managedCommandsWrapper.ManagedRenderCommands.RenderMeshCollectionCommited(managedRenderDataEventsHandler.GetRenderMeshes());
                        }
                    }
                }
            }
        }
    }
}
