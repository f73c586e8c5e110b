/*
 * Declares a ViewList subtype with no members of its own.
 */
namespace VelteLix
{
	public interface SavePointViewList : ViewList
	{
	}
}

