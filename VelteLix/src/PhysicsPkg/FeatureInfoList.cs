/*
 * Declares a create that takes only a tag, plus docMarker and the two time readers, for
 * FeatureInfo lists.
 */
namespace VelteLix.PhysicsPkg
{
	public interface FeatureInfoList : ModelEntityList<FeatureInfo>
	{
		 PhysicsPkg.FeatureInfo create(string tag);
		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
	}
}
