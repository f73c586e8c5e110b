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
    /// Proxy for an initial-value entry whose expressions come from the base. It adds only its
    /// selection.
    /// </summary>
    public class InitImpl : ExpressionEntityImpl, Init
    {
        internal InitImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        /// <summary>
        /// Returns the engine's selection object for this entry, cast to XDLocalSelection.
        /// </summary>
        public XDLocalSelection selection()
        {
            return (XDLocalSelection) APIEngine.RunMethod(this, "selection");
        }
    }
}
