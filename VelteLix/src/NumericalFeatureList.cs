/*
 * A PropFeatureList of numerical features that adds run for the list and create with a tag and an
 * oper string.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface NumericalFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
	{
		 void run();
		 NumericalFeature create(string tag, string oper);
	}
}
