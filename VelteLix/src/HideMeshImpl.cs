/*
 * HideGeomImpl that also carries a mesh tag: mesh(tag) sends a new tag and returns HideMesh, and
 * mesh() reads the current tag as a string.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class HideMeshImpl : HideGeomImpl, HideMesh
    {
        internal HideMeshImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public HideMesh mesh(string tag)
        {
            return (HideMesh) APIEngine.RunMethod(this, "mesh", 0, tag);
        }

        public string mesh()
        {
            return (string) APIEngine.RunMethod(this, "mesh");
        }
    }
}
