/*
 * Declares a model entity list of PhysicsField items with no extra members.
 */
namespace VelteLix.PhysicsPkg
{
	public interface PhysicsFieldList : ModelEntityList<PhysicsField>
	{
	}
}
