using VelteLix.Engine;
using VelteLix.PhysicsPkg;
namespace VelteLix {
  /// <summary>
  /// Adds no members; list behaviour comes from the generic base.
  /// </summary>
  public class ConstrFeatureListImpl : GenericModelEntityListImpl<ConstrFeature>, ConstrFeatureList {
    
    internal ConstrFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {
    }
		public void docMarker() {
			APIEngine.RunMethod(this, "docMarker");
  }
		public void docMarker(string _o1) {
			APIEngine.RunMethod(this, "docMarker", 0, _o1);
  }
		public long timeCreated() {
			return (long) APIEngine.RunMethod(this, "timeCreated");
  }
		public long timeModified() {
			return (long) APIEngine.RunMethod(this, "timeModified");
  }
  }
  

}
