/*
 * Types a subsequence call feature as a GeomFeature, adding no members.
 */
namespace VelteLix
{
	public interface GeomSubsequenceCallFeature : GeomFeature
	{
	}
}
