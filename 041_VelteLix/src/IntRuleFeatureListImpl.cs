using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    /// <summary>
    /// List of integration rule features, handled entirely by the generic list base.
    /// </summary>
    public class IntRuleFeatureListImpl : GenericModelEntityListImpl<IntRuleFeature>, IntRuleFeatureList
    {
        internal IntRuleFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
    }
}
