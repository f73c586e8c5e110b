/*
 * Creates multiphysics couplings and reads the list's doc marker and time stamps, each with one
 * APIEngine.RunMethod call on this proxy.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentMultiphysicsCouplingList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentMultiphysicsCouplingListImpl : MultiphysicsCouplingListImpl, ComponentMultiphysicsCouplingList
	{
		internal ComponentMultiphysicsCouplingListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public PhysicsPkg.MultiphysicsCoupling create(string arg1, string arg2) {
			return (PhysicsPkg.MultiphysicsCoupling) APIEngine.RunMethod(this, "create", 0, arg1, 0, arg2);
		}
		/// <summary>
		/// Sends arg3 after 5, following the two strings that are each sent after 0; create("a",
		/// "b") binds to the two-argument overload and sends no third pair.
		/// </summary>
		public PhysicsPkg.MultiphysicsCoupling create(string arg1, string arg2, int arg3) {
			return (PhysicsPkg.MultiphysicsCoupling) APIEngine.RunMethod(this, "create", 0, arg1, 0, arg2, 5, arg3);
		}
		/// <summary>
		/// These four bodies match ModelEntityImpl's members of the same names call for call,
		/// including the unboxing to long in the time readers.
		/// </summary>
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
