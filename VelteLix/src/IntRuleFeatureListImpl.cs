/*
 * List of IntRuleFeature entities with the same document-marker and timestamp members as
 * InitListImpl. docMarker(string) sends one string, and both timestamp calls unbox a long.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class IntRuleFeatureListImpl : GenericModelEntityListImpl<IntRuleFeature>, IntRuleFeatureList
    {
        internal IntRuleFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string docMarker() {
			return (string) APIEngine.RunMethod(this, "docMarker");
    }
		public string docMarker(string arg1) {
			return (string) APIEngine.RunMethod(this, "docMarker", 0, arg1);
    }
		public long timeCreated() {
			return (long) APIEngine.RunMethod(this, "timeCreated");
    }
		public long timeModified() {
			return (long) APIEngine.RunMethod(this, "timeModified");
    }
    }
}
