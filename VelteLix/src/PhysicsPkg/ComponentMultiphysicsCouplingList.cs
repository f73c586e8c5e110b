/*
 * Declares two create overloads, one with a trailing int, plus docMarker and both time readers
 * over MultiphysicsCouplingList.
 */
namespace VelteLix.PhysicsPkg
{
	public interface ComponentMultiphysicsCouplingList : MultiphysicsCouplingList
	{
			 PhysicsPkg.MultiphysicsCoupling create(string arg1, string arg2);
		 PhysicsPkg.MultiphysicsCoupling create(string arg1, string arg2, int arg3);
		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
}
}
