/*
 * An ExprList subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface ComponentExprList : ExprList
	{
	}
}
