/*
 * Declares a geometry container that adds no members beyond GeomInfo.
 */
namespace VelteLix
{
	public interface GeomContainer : GeomInfo
	{
	}
}
