/*
 * Declares a PropFeatureList subtype with no members of its own.
 */
namespace VelteLix
{
	public interface SelectionPropFeatureList : PropFeatureList
	{
	}
}

