namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of SolverProblemFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class SolverProblemFeatureImpl : SolverFeatureImpl, SolverProblemFeature
	{
		internal SolverProblemFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
