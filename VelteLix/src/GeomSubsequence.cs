/*
 * Types a subsequence as a GeomSequence with no members of its own.
 */
namespace VelteLix
{
	public interface GeomSubsequence : GeomSequence
	{
	}
}
