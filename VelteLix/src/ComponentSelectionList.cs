/*
 * A SelectionList subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface ComponentSelectionList : SelectionList
	{
	}
}
