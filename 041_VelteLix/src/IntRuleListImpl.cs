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
    /// List of integration rules. Creating one needs both a tag and a frame tag.
    /// </summary>
    public class IntRuleListImpl : ModelEntityListImpl<IntRule>, IntRuleList
    {
        internal IntRuleListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        /// <summary>
        /// Both strings are sent under code 0 in the order tag, then frame.
        /// </summary>
        public IntRule create(string tag, string frameTag)
        {
            return (IntRule) APIEngine.RunMethod(this, "create", 0, tag, 0, frameTag);
        }
    }
}
