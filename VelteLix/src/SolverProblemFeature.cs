/*
 * Adds no members to SolverFeature; implementations inherit everything from it.
 */
namespace VelteLix
{
	public interface SolverProblemFeature : SolverFeature
	{
	}
}
