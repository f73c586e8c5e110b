/*
 * Lists PropFeature entries and creates one from a tag and an oper string.
 */
using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface PropFeatureList : ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable
	{
		 PropFeature create(string tag, string oper);
	}
}
