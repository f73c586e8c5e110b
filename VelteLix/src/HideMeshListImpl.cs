/*
 * List of HideMesh entities whose create sends one tag to APIEngine.RunMethod and casts the reply
 * to HideMesh.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class HideMeshListImpl : ModelEntityListImpl<HideMesh>, HideMeshList
    {
        internal HideMeshListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public HideMesh create(string tag)
        {
            return (HideMesh) APIEngine.RunMethod(this, "create", 0, tag);
        }
    }
}
