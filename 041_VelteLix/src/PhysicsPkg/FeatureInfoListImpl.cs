namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of FeatureInfoList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class FeatureInfoListImpl : ModelEntityListImpl<FeatureInfo>, FeatureInfoList
	{
		internal FeatureInfoListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
