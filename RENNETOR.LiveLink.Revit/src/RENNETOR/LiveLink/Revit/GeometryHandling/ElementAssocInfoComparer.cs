/*
 * Compares ElementAssocInfo entries by UniqueId, ElementId, Name and runtime type. The hash uses
 * UniqueId, falls back to Name when UniqueId is empty, and otherwise uses the object's own hash.
 */
using LiveLinkForRevitUtils.AssocHandling;
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
    public class ElementAssocInfoComparer : IEqualityComparer<ElementAssocInfo>
    {
        public bool Equals(ElementAssocInfo x, ElementAssocInfo y)
        {
            return x.UniqueId == y.UniqueId && x.ElementId == y.ElementId && x.Name == y.Name && x.GetType() == y.GetType();
        }

        public int GetHashCode(ElementAssocInfo obj)
        {
            return obj.UniqueId != null && obj.UniqueId.Length != 0
                ? obj.UniqueId.GetHashCode()
                : obj.Name != null && obj.Name.Length != 0 ? obj.Name.GetHashCode() : obj.GetHashCode();
        }
    }
}
