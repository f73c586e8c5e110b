/*
 * Gives result features a feature() that calls APIEngine.RunMethod with no arguments and casts the
 * reply to PropFeatureList. Subclasses such as DatasetFeatureImpl hide it with narrower return
 * types.
 */
using VelteLix.PhysicsPkg;

namespace VelteLix {
    public class ResultBaseFeatureImpl : PropFeatureImpl, ResultBaseFeature {

        internal ResultBaseFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation) {
        }

        public PropFeatureList feature() {
            return (PropFeatureList)VelteLix.Engine.APIEngine.RunMethod(this, "feature", new object[] { });
        }

    }

}
