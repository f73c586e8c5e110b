/*
 * Declares an empty interface; implementing it adds no members.
 */
namespace VelteLix
{
	public interface SelectionContainer
	{
	}
}

