/*
 * Declares a SelectionList subtype with no members of its own.
 */
namespace VelteLix
{
	public interface SavePointSelectionList : SelectionList
	{
	}
}

