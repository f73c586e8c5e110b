/*
 * Extends the solver feature list proxy with two name queries. Like the inherited members, each
 * one is a single RunMethod call whose result is cast to string[].
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of SolverProblemFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class SolverProblemFeatureListImpl : SolverFeatureListImpl, SolverProblemFeatureList
	{
		internal SolverProblemFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string[] errorNames() {
			// A null result passes through as null; a non-array result throws
			// InvalidCastException.
			return (string[]) APIEngine.RunMethod(this, "errorNames");
		}
		public string[] warningNames() {
			return (string[]) APIEngine.RunMethod(this, "warningNames");
		}
	}
}
