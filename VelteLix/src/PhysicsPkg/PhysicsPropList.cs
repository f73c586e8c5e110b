/*
 * Declares a PhysicsProp list with docMarker and long-valued time getters.
 */
namespace VelteLix.PhysicsPkg
{
	public interface PhysicsPropList : ModelEntityList<PhysicsProp>
	{
		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
	}
}
