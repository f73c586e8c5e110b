namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of BEMFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class BEMFeatureImpl : ModelEntityImpl, BEMFeature
	{
		internal BEMFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
