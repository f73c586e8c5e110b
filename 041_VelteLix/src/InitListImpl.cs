using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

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
