/*
 * Holds a list of boundary infos, exposed by the elements compiler.
 */
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface ISpatialElementsBoundaryAdjacency
    {
        List<ISpatialElementAdjacentsBoundaryInfo> SpatialElementAdjacentsBoundaryInfos { get; }
    }
}
