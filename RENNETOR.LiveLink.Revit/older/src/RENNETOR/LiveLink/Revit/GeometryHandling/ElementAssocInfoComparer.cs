/*
 * Compares association info records by value, for hash-based collections: two records are equal
 * when unique id, element id, name and runtime type all match, and hashing uses the unique id,
 * then the name.
 */
using System.Collections.Generic;

using AssocInfo = LiveLinkForRevitUtils.AssocHandling.ElementAssocInfo;


namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
    public class ElementAssocInfoComparer :
        IEqualityComparer<AssocInfo>
    {
        public bool Equals(AssocInfo x,
                   AssocInfo y)
        {
            // The runtime type check keeps a derived record from matching a base one.
            if (x.UniqueId == y.UniqueId
                && x.ElementId == y.ElementId
                && x.Name == y.Name
                && x.GetType() == y.GetType())
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(AssocInfo obj)
        {
            // Each hash source is also compared in Equals, so matching records hash alike here.
            if (obj.UniqueId != null
                && obj.UniqueId.Length != 0)
            {
                return obj.UniqueId.GetHashCode();
            }

            if (obj.Name != null
                && obj.Name.Length != 0)
            {
                return obj.Name.GetHashCode();
            }
            return obj.GetHashCode();
        }
    }
}
