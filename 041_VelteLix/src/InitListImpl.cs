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
    /// List of init entries, relying only on the generic list base.
    /// </summary>
    public class InitListImpl : GenericModelEntityListImpl<Init>, InitList
    {
        internal InitListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
    }
}
