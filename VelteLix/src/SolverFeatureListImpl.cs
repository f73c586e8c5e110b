/*
 * Gives typed access to a remote list of solver features: each method sends its name and coded
 * arguments through APIEngine.RunMethod and casts the result where there is one.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of SolverFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class SolverFeatureListImpl : PropFeatureListImpl, SolverFeatureList
	{
		internal SolverFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public SolverFeature create(string tag, string type) {
			return (SolverFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, type);
		}
		public string[] problemNames() {
			return (string[]) APIEngine.RunMethod(this, "problemNames");
		}
		public void move(string tag,int newPosition) {
			// newPosition goes as an int pair after the tag; the call's result is dropped.
			APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
		}
}
}
