/*
 * Redeclares create with new so that it returns a BEMFeature.
 */
namespace VelteLix
{
	public interface BEMFeatureList : PropFeatureList
	{
		new BEMFeature create(string tag, string type);
	}
}
