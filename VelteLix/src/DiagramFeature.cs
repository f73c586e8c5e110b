/*
 * A PropFeature subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface DiagramFeature : PropFeature
	{
	}
}

