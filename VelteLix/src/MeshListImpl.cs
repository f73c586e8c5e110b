
/*
 * Calls on a list of mesh sequences go by method name to Engine.APIEngine.RunMethod, and the
 * result of create is cast to MeshSequence.
 */
namespace VelteLix
{
	public class MeshListImpl : ModelEntityListImpl<MeshSequence>, MeshList
	{
		internal MeshListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }

		public void clearMeshes()
		{
			Engine.APIEngine.RunMethod(this, "clearMeshes");
		}
		public MeshSequence create(string tag, string gtag)
		{
			// tag and gtag both go with code 0 in parameter order; swapping them compiles but
			// sends a different request.
			return (MeshSequence) Engine.APIEngine.RunMethod(this, "create", 0, tag, 0, gtag);
		}
		public void run()
		{
			Engine.APIEngine.RunMethod(this, "run");
		}
		public void move(string tag, int newPosition)
		{
			Engine.APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
		}
	}
}
