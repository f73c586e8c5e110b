/*
 * Typed list of CoeffFeature entries, with no members beyond those of ModelEntityList.
 */
namespace VelteLix
{
	public interface CoeffFeatureList : ModelEntityList<CoeffFeature>
	{
	}
}
