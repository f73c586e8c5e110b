/*
 * Declares a PropFeature subtype with no members of its own.
 */
namespace VelteLix
{
	public interface SelectionPropFeature : PropFeature
	{
	}
}

