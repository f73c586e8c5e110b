/*
 * A MaterialList subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface ComponentMaterialList : MaterialList
	{
	}
}
