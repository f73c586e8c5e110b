/*
 * Typed list of constraint features with no members of its own; all of its behavior comes from
 * GenericModelEntityListImpl<ConstrFeature>.
 */
using VelteLix.Engine;
using VelteLix.PhysicsPkg;
namespace VelteLix {
  public class ConstrFeatureListImpl : GenericModelEntityListImpl<ConstrFeature>, ConstrFeatureList {
    
    internal ConstrFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }
  }
  

}
