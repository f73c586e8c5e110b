/*
 * A PropFeatureList of reports that supports IListMove and creates a typed ReportFeature from a
 * tag and type.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface ReportFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
	{
		 ReportFeature create(string tag, string type);
	}
}
