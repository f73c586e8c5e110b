/*
 * Collects, for one spatial element, the ids of adjacent roofs, walls, floors, ceilings, curtain
 * walls, columns and windows. It also holds boundary face data keyed by adjacent element id. The
 * constructor creates every collection empty, so callers can add to them without null checks. The
 * side, top and bottom lists hold BoundaryFaceInfo entries that have no element id attached.
 */
using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.Interfaces;
using System.Collections.Generic;

namespace LiveLinkForRevitUtils
{
    public class SpatialElementAdjacentsBoundaryInfo : ISpatialElementAdjacentsBoundaryInfo
    {
        public List<ElementId> AdjacentRoofs { get; private set; }

        public List<ElementId> AdjacentWalls { get; private set; }

        public List<ElementId> AdjacentFloors { get; private set; }

        public List<ElementId> AdjacentCeilings { get; private set; }

        /// <summary>
        /// Unlike the other id lists, this one has a public setter, so it can be replaced,
        /// including with null.
        /// </summary>
        public List<ElementId> AdjacentCurtainWalls { get; set; }

        /// <summary>
        /// Exposed as IList, but the constructor fills these with List instances.
        /// </summary>
        public IList<ElementId> AdjacentColumns { get; private set; }

        public IList<ElementId> AdjacentWindows { get; private set; }

        /// <summary>
        /// Maps each adjacent wall id to a single face. The dictionaries below map each id to a
        /// list of faces.
        /// </summary>
        public Dictionary<ElementId, Face> AdjacentWallsInteriorFaceBoundaries { get; set; }

        public SpatialElement SpatialElement { get; private set; }

        public Dictionary<ElementId, List<BoundaryFaceInfo>> AdjacentWallFaces { get; set; }
        public Dictionary<ElementId, List<BoundaryFaceInfo>> AdjacentCeilingFaces { get; set; }
        public Dictionary<ElementId, List<BoundaryFaceInfo>> AdjacentRoofFaces { get; set; }
        public Dictionary<ElementId, List<BoundaryFaceInfo>> AdjacentFloorFaces { get; set; }

        /// <summary>
        /// These three lists and the four face dictionaries have public setters, so a caller can
        /// swap out the empty instances the constructor creates.
        /// </summary>
        public List<BoundaryFaceInfo> AdjacentUknownSideFaces { get; set; }

        public IList<BoundaryFaceInfo> AdjacentUknownTopFaces { get; set; }

        public IList<BoundaryFaceInfo> AdjacentUknownBottomFaces { get; set; }

        public SpatialElementAdjacentsBoundaryInfo(SpatialElement spatialElement)
        {
            SpatialElement = spatialElement;

            AdjacentFloors = new List<ElementId>();
            AdjacentRoofs = new List<ElementId>();
            AdjacentWalls = new List<ElementId>();
            AdjacentCeilings = new List<ElementId>();
            AdjacentWindows = new List<ElementId>();
            AdjacentColumns = new List<ElementId>();
            AdjacentCurtainWalls = new List<ElementId>();
            AdjacentWallsInteriorFaceBoundaries = new Dictionary<ElementId, Face>();

            AdjacentWallFaces = new Dictionary<ElementId, List<BoundaryFaceInfo>>();
            AdjacentCeilingFaces = new Dictionary<ElementId, List<BoundaryFaceInfo>>();
            AdjacentRoofFaces = new Dictionary<ElementId, List<BoundaryFaceInfo>>();
            AdjacentFloorFaces = new Dictionary<ElementId, List<BoundaryFaceInfo>>();
            AdjacentUknownSideFaces = new List<BoundaryFaceInfo>();
            AdjacentUknownTopFaces = new List<BoundaryFaceInfo>();
            AdjacentUknownBottomFaces = new List<BoundaryFaceInfo>();
        }
    }
}
