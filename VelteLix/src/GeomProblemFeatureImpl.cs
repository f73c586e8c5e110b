namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomProblemFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomProblemFeatureImpl : GeomFeatureImpl, GeomProblemFeature
	{
		internal GeomProblemFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
