
/*
 * Mesh selection calls are forwarded by name to Engine.APIEngine.RunMethod.
 */
namespace VelteLix
{
	public class MeshSelectionImpl : LocalSelectionImpl, MeshSelection
	{
		internal MeshSelectionImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }

		public void remaining()
		{
			Engine.APIEngine.RunMethod(this, "remaining");
		}
		public bool isRemaining()
		{
			return (bool) Engine.APIEngine.RunMethod(this, "isRemaining");
		}
		public MeshSelection mesh(string mesh)
		{
			// Both mesh overloads send the name "mesh"; the form that takes a string casts its
			// reply to MeshSelection, and the form without arguments casts to string.
			return (MeshSelection) Engine.APIEngine.RunMethod(this, "mesh", 0, mesh);
		}
		public string mesh()
		{
			return (string) Engine.APIEngine.RunMethod(this, "mesh");
		}
	}
}
