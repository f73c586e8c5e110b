/*
 * Groups optimization sections: objective, gconstr, bound and scale come as an OptFeatureList or
 * as an OptFeature by tag. constr uses the Constr types instead.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The interface for the Optimization Sequence node.
	public interface OptSequence : ModelEntity, PrimitiveModelEntity
	{
		 OptFeatureList objective();
		 OptFeature objective(string tag);
		 Constr constr(string tag);
		 ConstrList constr();
		 OptFeatureList gconstr();
		 OptFeature gconstr(string tag);
		 OptFeatureList bound();
		 OptFeature bound(string tag);
		 OptFeatureList scale();
		 OptFeature scale(string tag);
	}
}
