/*
 * An Expr subtype that declares no further members.
 */
namespace VelteLix
{
	public interface ElementSet : Expr
	{
	}
}

