/*
 * Generic entity list typed to ConstrFeature, with no members of its own.
 */
namespace VelteLix
{
	public interface ConstrFeatureList : GenericModelEntityList<ConstrFeature>
	{
	}
}

