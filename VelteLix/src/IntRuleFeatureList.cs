/*
 * Adds the docMarker overloads and the creation and modification times to
 * GenericModelEntityList<IntRuleFeature>.
 */
namespace VelteLix
{
	public interface IntRuleFeatureList : GenericModelEntityList<IntRuleFeature>
	{
		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
	}
}

