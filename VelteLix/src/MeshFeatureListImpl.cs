
/*
 * List calls are forwarded by method name to Engine.APIEngine.RunMethod with this object.
 */
namespace VelteLix
{
	public class MeshFeatureListImpl : PropFeatureListImpl, MeshFeatureList
	{
		internal MeshFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }

		public MeshFeature create(string tag, string oper)
		{
			return (MeshFeature) Engine.APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
		public string[] problemNames()
		{
			return (string[]) Engine.APIEngine.RunMethod(this, "problemNames");
		}
		public void move(string tag, int newPosition)
		{
			// The tag is sent with code 0 and the new position with code 5.
			Engine.APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
		}
	}
}
