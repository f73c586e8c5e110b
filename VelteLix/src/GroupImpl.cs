/*
 * Reads a group's type, and reads or sets its parameter name, each with one APIEngine.RunMethod
 * call on this proxy; the setter returns the reply cast to Group.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of Group: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GroupImpl : ModelEntityImpl, Group
	{
		internal GroupImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string paramName() {
			return (string) APIEngine.RunMethod(this, "paramName");
		}
		public Group paramName(string name) {
			return (Group) APIEngine.RunMethod(this, "paramName", 0, name);
		}
		public string type() {
			return (string) APIEngine.RunMethod(this, "type");
		}
	}
}
