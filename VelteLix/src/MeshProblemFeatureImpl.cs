
/*
 * Extends the mesh feature wrapper with depth and indexed access, both forwarded to
 * Engine.APIEngine.RunMethod.
 */
namespace VelteLix
{
	public class MeshProblemFeatureImpl : MeshFeatureImpl, MeshProblemFeature
	{
		internal MeshProblemFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{
		}

		public int depth()
		{
			return (int) Engine.APIEngine.RunMethod(this, "depth");
		}
		public MeshProblemFeature get(int depthIndex)
		{
			// depthIndex goes with code 5, as every int argument does here.
			return (MeshProblemFeature) Engine.APIEngine.RunMethod(this, "get", 5, depthIndex);
		}
	}
}
