/*
 * Lets a HideGeom entity replace, extend, trim or query its set of mesh-control entities. Each
 * method passes its name and tagged arguments to APIEngine.RunMethod and casts the reply. The
 * selection calls inherited from LocalSelectionImpl also apply.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class HideGeomImpl : LocalSelectionImpl, HideGeom
    {
        internal HideGeomImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        /// <summary>
        /// The whole params array goes after one tag, so setMeshControl(4, 7) sends a two-element
        /// array, and a call with no entities sends an empty array.
        /// </summary>
        public HideGeom setMeshControl(params int[] entities)
        {
            return (HideGeom) APIEngine.RunMethod(this, "setMeshControl", 6, entities);
        }

        public HideGeom addMeshControl(params int[] entities)
        {
            return (HideGeom) APIEngine.RunMethod(this, "addMeshControl", 6, entities);
        }

        public HideGeom removeMeshControl(params int[] entities)
        {
            return (HideGeom) APIEngine.RunMethod(this, "removeMeshControl", 6, entities);
        }

        public int[] meshControlEntities(int dim)
        {
            return (int[]) APIEngine.RunMethod(this, "meshControlEntities", 5, dim);
        }

        /// <summary>
        /// Same query as meshControlEntities(int), but a mesh tag is sent ahead of the dimension.
        /// </summary>
        public int[] meshControlEntities(string mesh, int dim)
        {
            return (int[]) APIEngine.RunMethod(this, "meshControlEntities", 0, mesh, 5, dim);
        }
    }
}
