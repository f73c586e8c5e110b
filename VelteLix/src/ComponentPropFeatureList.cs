/*
 * A PropFeatureList subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface ComponentPropFeatureList : PropFeatureList
	{
	}
}
