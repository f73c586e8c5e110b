/*
 * Queries or passes a physics field's name and component names through APIEngine.RunMethod; the
 * overloads that take arguments return the PhysicsField given back by the engine.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of PhysicsField: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class PhysicsFieldImpl : ModelEntityImpl, PhysicsField
	{
		internal PhysicsFieldImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public PhysicsField component(string[] names) {
			// names is sent whole with code 1, the code these files pair with string arrays.
			return (PhysicsField) APIEngine.RunMethod(this, "component", 1, names);
		}
		public PhysicsField component(int pos, string name) {
			// pos is sent before name, so component(2, "u") sends 5, 2, 0, "u".
			return (PhysicsField) APIEngine.RunMethod(this, "component", 5, pos, 0, name);
		}
		public string[] component() {
			return (string[]) APIEngine.RunMethod(this, "component");
		}
		public string field() {
			return (string) APIEngine.RunMethod(this, "field");
		}
		public PhysicsField field(string name) {
			return (PhysicsField) APIEngine.RunMethod(this, "field", 0, name);
		}
	}
}
