namespace VelteLix
{
	public interface IntRuleFeatureList : GenericModelEntityList<IntRuleFeature>
	{
	}
}

