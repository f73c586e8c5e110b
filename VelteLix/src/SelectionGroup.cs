/*
 * Declares an empty interface with no members or base interfaces.
 */
namespace VelteLix
{
	public interface SelectionGroup
	{
	}
}

