namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of CoeffFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class CoeffFeatureImpl : ParameterEntityImpl, CoeffFeature
	{
		internal CoeffFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
