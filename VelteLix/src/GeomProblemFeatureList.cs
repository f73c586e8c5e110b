/*
 * Types the problem feature list as a GeomFeatureList with no added members.
 */
namespace VelteLix
{
	public interface GeomProblemFeatureList : GeomFeatureList
	{
	}
}
