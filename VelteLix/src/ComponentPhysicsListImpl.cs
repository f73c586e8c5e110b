/*
 * The two create overloads differ only in the type code sent before the third argument: one for a
 * string[] and one for a string[][]. The server's answer is cast to PhysicsPkg.Physics.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentPhysicsList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentPhysicsListImpl : PhysicsListImpl, ComponentPhysicsList
	{
		internal ComponentPhysicsListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public PhysicsPkg.Physics create(string arg1, string arg2, string[] arg3) {
			return (PhysicsPkg.Physics) APIEngine.RunMethod(this, "create", 0, arg1, 0, arg2, 1, arg3);
		}
		public PhysicsPkg.Physics create(string arg1, string arg2, string[][] arg3) {
			return (PhysicsPkg.Physics) APIEngine.RunMethod(this, "create", 0, arg1, 0, arg2, 2, arg3);
		}
	}
}
