
/*
 * Adds error and warning name lookups to the mesh feature list wrapper; each is forwarded with no
 * arguments and cast to string[].
 */
namespace VelteLix
{
	public class MeshProblemFeatureListImpl : MeshFeatureListImpl, MeshProblemFeatureList
	{
		internal MeshProblemFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }

		public string[] errorNames()
		{
			return (string[]) Engine.APIEngine.RunMethod(this, "errorNames");
		}
		public string[] warningNames()
		{
			return (string[]) Engine.APIEngine.RunMethod(this, "warningNames");
		}
	}
}
