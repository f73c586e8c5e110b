namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of BatchFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class BatchFeatureImpl : PropFeatureImpl, BatchFeature
	{
		internal BatchFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
