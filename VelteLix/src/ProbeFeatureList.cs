/*
 * A PropFeatureList of probes that supports IListMove and creates a typed ProbeFeature from a tag
 * and an oper string.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface ProbeFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
	{
		 ProbeFeature create(string tag, string oper);
	}
}
