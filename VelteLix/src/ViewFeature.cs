/*
 * Empty interface extending PropFeature; it adds no members of its own.
 */
namespace VelteLix
{
	public interface ViewFeature : PropFeature
	{
	}
}

