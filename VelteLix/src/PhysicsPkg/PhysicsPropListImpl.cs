/*
 * Forwards a property list's docMarker and time queries to APIEngine.RunMethod, casting each
 * result to string or long.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of PhysicsPropList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class PhysicsPropListImpl : ModelEntityListImpl<PhysicsProp>, PhysicsPropList
	{
		internal PhysicsPropListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string docMarker() {
			return (string) APIEngine.RunMethod(this, "docMarker");
		}
		public string docMarker(string arg1) {
			return (string) APIEngine.RunMethod(this, "docMarker", 0, arg1);
		}
		public long timeCreated() {
			// The cast unboxes, so the engine must return a boxed long exactly; a boxed int or a
			// null throws.
			return (long) APIEngine.RunMethod(this, "timeCreated");
		}
		public long timeModified() {
			return (long) APIEngine.RunMethod(this, "timeModified");
		}
	}
}
