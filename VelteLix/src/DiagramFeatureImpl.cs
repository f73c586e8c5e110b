/*
 * Diagram feature type with no members of its own; all of its behavior comes from PropFeatureImpl.
 */
using VelteLix.PhysicsPkg;

namespace VelteLix {
    public class DiagramFeatureImpl : PropFeatureImpl, DiagramFeature {

        internal DiagramFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
        }

    }

}
