namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomProblemFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomProblemFeatureListImpl : GeomFeatureListImpl, GeomProblemFeatureList
	{
		internal GeomProblemFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
