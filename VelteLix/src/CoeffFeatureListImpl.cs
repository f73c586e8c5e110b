namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of CoeffFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class CoeffFeatureListImpl : ModelEntityListImpl<CoeffFeature>, CoeffFeatureList
	{
		internal CoeffFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
