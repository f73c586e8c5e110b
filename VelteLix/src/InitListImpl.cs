/*
 * List of Init entities with document-marker and timestamp queries. timeCreated and timeModified
 * unbox the reply as long, so the cast succeeds only if the engine returns a boxed long.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class InitListImpl : GenericModelEntityListImpl<Init>, InitList
    {
        internal InitListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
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
