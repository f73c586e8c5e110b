/*
 * Pairs a body name with the face association records for that body; the constructor stores the
 * caller's list itself, replacing the initial empty list.
 */
using System.Collections.Generic;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.SolidTypes;

namespace LiveLinkForRevitUtils.AssocHandling
{
    public class BodyAssocInfo
    {
        public string BodyName { get; set; }
        public List<FaceAssocInfo> FaceAssocInfos = new List<FaceAssocInfo>();

        public BodyAssocInfo(string bodyName, List<FaceAssocInfo> faceAssocInfos)
        {
            BodyName = bodyName;
            FaceAssocInfos = faceAssocInfos;
        }
    }
}
