/*
 * A ViewList subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface ComponentViewList : ViewList
	{
	}
}
