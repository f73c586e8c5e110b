using System.Collections.Generic;
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The list of PropertyLists that represent sections in the Optimization Sequence.
	public interface OptFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable
	{
		 /// <summary>
		 /// Unlike most lists, create takes only a tag and no type.
		 /// </summary>
		 OptFeature create(string tag);
	}
}
