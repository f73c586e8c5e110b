/*
 * Types problem features as a GeomFeature with no members of their own.
 */
namespace VelteLix
{
	public interface GeomProblemFeature : GeomFeature
	{
	}
}
