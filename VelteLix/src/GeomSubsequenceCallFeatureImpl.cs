namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomSubsequenceCallFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomSubsequenceCallFeatureImpl : GeomFeatureImpl, GeomSubsequenceCallFeature
	{
		internal GeomSubsequenceCallFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
