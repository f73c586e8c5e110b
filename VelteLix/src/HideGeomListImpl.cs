/*
 * List of HideGeom entities whose create sends the new tag to APIEngine.RunMethod and casts the
 * reply to HideGeom.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class HideGeomListImpl : ModelEntityListImpl<HideGeom>, HideGeomList
    {
        internal HideGeomListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public HideGeom create(string tag)
        {
            return (HideGeom) APIEngine.RunMethod(this, "create", 0, tag);
        }
    }
}
