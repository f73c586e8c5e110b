/*
 * A PropFeatureList of result features that supports IListMove and creates a typed ResultFeature
 * from a tag and type.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface ResultFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
	{
		 ResultFeature create(string tag, string type);
	}
}
