namespace VelteLix.PhysicsPkg
{
	public interface PhysicsPropList : ModelEntityList<PhysicsProp>
	{
	}
}
