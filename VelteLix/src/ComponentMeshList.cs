/*
 * Adds a one-argument create that returns a MeshSequence.
 */
namespace VelteLix
{
	public interface ComponentMeshList : MeshList
	{
			 MeshSequence create(string arg1);
}
}
