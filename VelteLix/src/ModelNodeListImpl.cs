/*
 * Adds create operations to the generic ModelEntityListImpl<ModelNode> base. Each forwards to
 * APIEngine.RunMethod and casts the new node to ModelNode.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	public class ModelNodeListImpl : ModelEntityListImpl<ModelNode>, ModelNodeList
	{
		internal ModelNodeListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {}
		public ModelNode create(string tag)
		{
			return (ModelNode) APIEngine.RunMethod(this, "create", 0, tag);
		}
		public ModelNode create(string tag, string type)
		{
			return (ModelNode) APIEngine.RunMethod(this, "create", 0, tag, 0, type);
		}
		public ModelNode createExtraDim(string tag)
		{
			return (ModelNode) APIEngine.RunMethod(this, "createExtraDim", 0, tag);
		}
		/// <summary>
		/// The compiler tells this apart from create(tag, type) only by whether the second argument
		/// is statically a bool (code 3) or a string (code 0).
		/// </summary>
		public ModelNode create(string arg1, bool arg2) {
			return (ModelNode) APIEngine.RunMethod(this, "create", 0, arg1, 3, arg2);
		}
	}
}
