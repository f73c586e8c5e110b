using VelteLix;
using VelteLix.Engine;
using VelteLix.Com;
using VelteLix.PhysicsPkg;
using VelteLix.GeomPkg;
using VelteLix.MeshPkg;
using VelteLix.MatPkg;
using VelteLix.MultiphysPkg;
using VelteLix.StudyPkg;
using VelteLix.TableSheetPkg;
using VelteLix.ResultsPkg;
using VelteLix.GlobDefPkg;
using VelteLix.BatchPkg;
using VelteLix.ColPkg;
using VelteLix.PlotPkg;
using VelteLix.Domain.Property;

namespace VelteLix
{
    /// <summary>
    /// Hide-geometry proxy that is also tied to a mesh through a tag.
    /// </summary>
    public class HideMeshImpl : HideGeomImpl, HideMesh
    {
        internal HideMeshImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        /// <summary>
        /// Setter and getter share the engine method name "mesh". The argument count alone picks
        /// the behaviour.
        /// </summary>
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
