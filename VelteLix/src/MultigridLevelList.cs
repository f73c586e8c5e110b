/*
 * A PropFeatureList of multigrid levels that supports IListMove and creates a typed MultigridLevel
 * from a tag.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface MultigridLevelList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
	{
		 MultigridLevel create(string tag);
	}
}
