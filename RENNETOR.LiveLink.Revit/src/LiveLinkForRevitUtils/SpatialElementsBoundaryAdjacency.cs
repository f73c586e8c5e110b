using System.Collections.Generic;
using System.Linq;
using LiveLinkForRevitUtils.AssocHandling;
using System.Windows;


using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;
using RENNETOR.LiveLink.Revit.VersionHandling;

namespace LiveLinkForRevitUtils
{
	using ElementId2InstanceFacingMap = Dictionary<ElementId, Dictionary<string, double[]>>;

    /// <summary>
    /// The boundary information of the selected rooms and spaces, in the order they were added,
    /// the map of it by their unique ids that the caller fills, and the elements adjacent to all
    /// of them.
    /// </summary>
    public class SpatialElementsBoundaryAdjacency : ISpatialElementsBoundaryAdjacency
    {
        private readonly List<SpatialElementAdjacentsBoundaryInfo> infos = new List<SpatialElementAdjacentsBoundaryInfo>();

        public Dictionary<string, SpatialElementAdjacentsBoundaryInfo> SpatialElementAdjacentsBoundaryInfoMap { get; set; } = new Dictionary<string, SpatialElementAdjacentsBoundaryInfo>();

        public List<ISpatialElementAdjacentsBoundaryInfo> SpatialElementAdjacentsBoundaryInfos
        {
            get { return infos.Cast<ISpatialElementAdjacentsBoundaryInfo>().ToList(); }
        }

        public void AddSpatialElementAdjacentsBoundaryInfo(SpatialElementAdjacentsBoundaryInfo info)
        {
            infos.Add(info);
        }

        /// <summary>
        /// The distinct ids of the adjacent elements of one kind.
        /// </summary>
        public IEnumerable<ElementId> GetAllAdjacents(SpatialBoundaryType type)
        {
            return infos.SelectMany(info => Adjacents(info, type)).Distinct();
        }

        /// <summary>
        /// The distinct ids of all adjacent elements; curtain walls only when asked.
        /// </summary>
        public IEnumerable<ElementId> GetAllAdjacents(bool allExceptCurtainWalls)
        {
            var types = new[] { SpatialBoundaryType.Walls, SpatialBoundaryType.Floors, SpatialBoundaryType.Ceiling, SpatialBoundaryType.Roofs, SpatialBoundaryType.Windows, SpatialBoundaryType.Columns };
            var all = types.SelectMany(GetAllAdjacents);
            if (!allExceptCurtainWalls)
            {
                all = all.Concat(GetAllAdjacents(SpatialBoundaryType.CurtainWalls));
            }
            return all.Distinct();
        }

        /// <summary>
        /// An association record for each adjacent element.
        /// </summary>
        public IEnumerable<ElementAssocInfo> GetAssocInfos(Document document)
        {
            return GetAllAdjacents(false).Select(document.GetElement).Where(e => e != null).Select(e => new ElementAssocInfo(e));
        }

        private static IEnumerable<ElementId> Adjacents(SpatialElementAdjacentsBoundaryInfo info, SpatialBoundaryType type)
        {
            switch (type)
            {
                case SpatialBoundaryType.Walls: return info.AdjacentWalls;
                case SpatialBoundaryType.Floors: return info.AdjacentFloors;
                case SpatialBoundaryType.Ceiling: return info.AdjacentCeilings;
                case SpatialBoundaryType.Roofs: return info.AdjacentRoofs;
                case SpatialBoundaryType.Windows: return info.AdjacentWindows;
                case SpatialBoundaryType.Columns: return info.AdjacentColumns;
                default: return info.AdjacentCurtainWalls;
            }
        }
    }
}
