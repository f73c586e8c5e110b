/*
 * Adds two operations to the tag-based operations of ModelEntityListImpl: creating a group from a
 * tag and a type, and moving a tagged group to a new position sent after 5.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GroupList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GroupListImpl : ModelEntityListImpl<Group>, GroupList
	{
		internal GroupListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public Group create(string tag, string type) {
			return (Group) APIEngine.RunMethod(this, "create", 0, tag, 0, type);
		}
		public void move(string tag,int newPosition) {
			APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
		}
}
}
