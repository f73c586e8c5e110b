namespace VelteLix.PhysicsPkg
{
	public interface FeatureInfoList : ModelEntityList<FeatureInfo>
	{
	}
}
