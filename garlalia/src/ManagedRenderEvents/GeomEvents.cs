/*
 * Turns a boundary or boundary-domain geometry event into the inputs of
 * IManagedRenderCommands.NewRenderGeom. It first settles index maps for points, curves, sheets and
 * solids. These come from the event when it carries them; otherwise each kind is numbered from
 * zero. It then clears everything the render commands hold, flattens point coordinates, and
 * gathers per-curve and per-sheet arrays with parallel lists of entity ordinals. Finally it builds
 * dictionaries from each entity id to its adjacent solids and hands everything over in a single
 * NewRenderGeom call.
 */
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;
using mgdeventapi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace garlalia.ManagedRenderEvents
{
    public class GeomEvents
    {
        public static void HandleGeomEvents(IManagedRenderCommands managedRenderDataEventsHandler, MgdRendererEvent mgdRendererEvent, string eventTargetTag)
        {
            if (MgdRendererEventType.RenderDataDrawGeom.Equals(mgdRendererEvent.RendererEventType))
            {
                MgdEventRenderDataGeom mgdDrawGeomEventData = mgdRendererEvent as MgdEventRenderDataGeom;
                if (mgdDrawGeomEventData != null)
                {
                }
            }
            if (MgdRendererEventType.RenderDataDrawGeomOverlayMarkerImage.Equals(mgdRendererEvent.RendererEventType))
            {
                MgdEventGeomOverlayMarkerImage mgdGeomOverlayMarkerImage = mgdRendererEvent as MgdEventGeomOverlayMarkerImage;
                if (mgdGeomOverlayMarkerImage != null)
                {
                }
            }

            // Geometry is built only for boundary and boundary-domain events. The event must also
            // be an MgdEventRenderDataDrawGeom; otherwise nothing happens, not even the clear.
            if (MgdRendererEventType.RenderDataDrawBdry.Equals(mgdRendererEvent.RendererEventType) || MgdRendererEventType.RenderDataDrawBdryDomain.Equals(mgdRendererEvent.RendererEventType))
            {
                MgdEventRenderDataDrawGeom mgdGeomEventData = mgdRendererEvent as MgdEventRenderDataDrawGeom;
                if (mgdGeomEventData != null)
                {
                    List<int> pointMap = null;
                    List<int> edgeMap = null;
                    List<int> boundaryMap = null;
                    List<int> domainMap = null;
                    // When the event is also an MgdEventRenderDataGeom, its own maps supply the
                    // ids used as dictionary keys. Otherwise the maps are identity lists, so three
                    // points give pointMap [0, 1, 2].
                    MgdEventRenderDataGeom mgdEventRenderDataGeom = mgdRendererEvent as MgdEventRenderDataGeom;
                    if (mgdEventRenderDataGeom != null)
                    {
                        pointMap = mgdEventRenderDataGeom.PointMap.ToList();
                        edgeMap = mgdEventRenderDataGeom.EdgeMap.ToList();
                        boundaryMap = mgdEventRenderDataGeom.BoundaryMap.ToList();
                        domainMap = mgdEventRenderDataGeom.DomainMap.ToList();
                    }
                    else 
                    {
                        pointMap = new List<int>(mgdGeomEventData.Points.Count());
                        edgeMap = new List<int>(mgdGeomEventData.Curves.Count());
                        boundaryMap = new List<int>(mgdGeomEventData.Sheets.Count());
                        domainMap = new List<int>(mgdGeomEventData.Solids.Count());

                        for (int i = 0; i < mgdGeomEventData.Points.Count(); i++)
                        {
                            pointMap.Add(i);
                        }
                        for (int i = 0; i < mgdGeomEventData.Curves.Count(); i++)
                        {
                            edgeMap.Add(i);
                        }
                        for (int i = 0; i < mgdGeomEventData.Sheets.Count(); i++)
                        {
                            boundaryMap.Add(i);
                        }
                        for (int i = 0; i < mgdGeomEventData.Solids.Count(); i++)
                        {
                            domainMap.Add(i);
                        }
                    }

                    // Everything the render commands hold is cleared first, so the NewRenderGeom
                    // call at the end replaces the old geometry instead of adding to it.
                    managedRenderDataEventsHandler.ClearAll();
                    // A null label becomes the empty string, and vertexes stays null when the
                    // event has no points.
                    string label = "";
                    double[] vertexes =null;
                    if (mgdGeomEventData.Label != null)
                        label = mgdGeomEventData.Label;
                    // prepare for vertexes
                    var curveEdges = new List<double[]>();
                    var boundaryEdges = new List<double[]>();
                    var boundaryTriangles = new List<int[]>();
                    var boundaryNormals = new List<double[]>();

                    var edgeIndices = new List<int>();
                    var boundaryIndices = new List<int>();
                    var pointToDomain = new Dictionary<int, List<int>>();
                    var edgeToDomain = new Dictionary<int, List<int>>();
                    var boundaryToDomain = new Dictionary<int, List<int>>();

                    for (int bdry = 0; bdry < mgdGeomEventData.Sheets.Length; bdry++)
                    {
                        mgdGeomEventData.SheetToCurveAdjacents.GetAdjacents(bdry);
                    }
                    // Maps each domain id to its adjacent sheets. A domain id repeated in
                    // domainMap would make Dictionary.Add throw, and the same holds for the point,
                    // edge and boundary dictionaries below.
                    var solidAdjacents = new Dictionary<int, List<int>>();
                    foreach (var n in domainMap)
                    {
                        solidAdjacents.Add(n, mgdGeomEventData.SolidToSheetAdjacents.GetAdjacents(n).ToList());
                    }
                    // vertices
                    if (mgdGeomEventData.Points.Length > 0)
                    {
                        // Points are flattened into one x, y, z sequence in point order, so point
                        // k occupies entries 3k to 3k+2.
                        var veception = new List<double>();
                        foreach (var vert in mgdGeomEventData.Points)
                        {
                            veception.AddRange(new[] { vert.Vertex[0], vert.Vertex[1], vert.Vertex[2] });
                        }
                        var pointAdjacents = mgdGeomEventData.PointToSolidAdjacents;
                        // Adjacents are looked up by map id, not by position in Points.
                        foreach (var v in pointMap)
                        {
                            pointToDomain.Add(v, pointAdjacents.GetAdjacents(v).ToList());
                        }

                        vertexes = veception.ToArray();
                    }

                    // edges
                    if (mgdGeomEventData.Curves.Length > 0)
                    {
                        var edges = new List<double>();
                        var edgePointIndices = new List<int>();
                        int edge = 0;
                        foreach (var curve in mgdGeomEventData.Curves)
                        {
                            // Each curve's vertex array is also kept whole in curveEdges, in curve
                            // order.
                            curveEdges.Add(curve.Vertexes);
                            int offset1 = edges.Count / 3;
                            edges.AddRange(curve.Vertexes);
                            int numEdgePoints = curve.Vertexes.Length / 3;
                            edgePointIndices.AddRange(from index in Enumerable.Range(1, numEdgePoints) select index + offset1);
                            // edgeIndices gets one entry per curve point holding that curve's
                            // ordinal, so curves with 2 and 3 points give [0, 0, 1, 1, 1].
                            edgeIndices.AddRange(Enumerable.Repeat(edge, numEdgePoints));
                            edge++;
                        }

                        var edgeAdjacents = mgdGeomEventData.CurveToSolidAdjacents;
                        foreach (var e in edgeMap)
                        {
                            edgeToDomain.Add(e, edgeAdjacents.GetAdjacents(e).ToList());
                        }
                    }
                    // boundaries
                    if (mgdGeomEventData.Sheets.Length > 0)
                    {
                        int boundaryLimiter = -1;
                        var bdries = new List<double>();
                        var boundaryPointIndices = new List<int>();
                        int triangleCount = 0;
                        int boundary = 0;
                        foreach (var bdry in mgdGeomEventData.Sheets)
                        {
                            // The vertex, triangle-index and normal arrays of each sheet are
                            // stored side by side, so entry k of boundaryEdges, boundaryTriangles
                            // and boundaryNormals all belong to the same sheet.
                            boundaryEdges.Add(bdry.Vertexes);
                            boundaryTriangles.Add(bdry.TriangleIndices);
                            boundaryNormals.Add(bdry.Normals);

                            triangleCount++;

                            if (boundaryLimiter != -1 && triangleCount > boundaryLimiter)
                            {
                                break;
                            }

                            int offset1 = bdries.Count / 3;
                            bdries.AddRange(bdry.Vertexes);
                            boundaryPointIndices.AddRange(from index in bdry.TriangleIndices select index + offset1 + 1);
                            // boundaryIndices gets the sheet's ordinal once per triangle index,
                            // not once per triangle, so a sheet with 6 indices (two triangles)
                            // adds six entries.
                            boundaryIndices.AddRange(Enumerable.Repeat(boundary, bdry.TriangleIndices.Length));
                            boundary++;
                        }
                        
                        var boundaryAdjacents = mgdGeomEventData.SheetToSolidAdjacents;
                        foreach (var b in boundaryMap)
                        {
                            boundaryToDomain.Add(b, boundaryAdjacents.GetAdjacents(b).ToList());
                        }
                    }

                    // A missing kind of entity leaves its arrays, ordinal list and adjacency
                    // dictionary empty, while missing points leave vertexes null.
                    managedRenderDataEventsHandler.NewRenderGeom(label, vertexes, curveEdges, boundaryEdges, boundaryTriangles, boundaryNormals, pointMap, edgeMap, boundaryMap, domainMap, edgeIndices, boundaryIndices, pointToDomain, edgeToDomain, boundaryToDomain, solidAdjacents);
                }
            }
        }
    }
}
