/*
 * Holds a face's normal together with its edge curves, grouped by loop.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace LiveLinkForRevitUtils
{
    public class BoundaryFaceInfo
    {
        public XYZ Normal { get; set; }

        public List<List<Curve>> FaceEdges { get; set; }
    }
}
