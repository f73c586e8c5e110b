/*
 * Adds create overloads that take either a string array or an array of string arrays.
 */
namespace VelteLix
{
	public interface ComponentPhysicsList : PhysicsList
	{
			 PhysicsPkg.Physics create(string arg1, string arg2, string[] arg3);
		 PhysicsPkg.Physics create(string arg1, string arg2, string[][] arg3);
}
}
