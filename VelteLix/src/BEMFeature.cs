/*
 * Adds create, feature lists and a LocalSelection-typed selection to PropFeature.
 */
namespace VelteLix
{
	public interface BEMFeature : PropFeature
	{
		BEMFeature create(string tag, string type);
		BEMFeature feature();
		BEMFeatureList featureList();
		new LocalSelection selection(string name);
	}
}
