using System.Collections.Generic;
using Rennetor;
using RallaVik;
using RallaVik.Math;
using RallaVik.UI;
using RallaVik.Java;
using RallaVik.Struct.Container;
using RallaVik.Struct.Base;
namespace VelteLix
{
	public interface PropFeatureList : ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable
	{
		 /// <summary>
		 /// oper selects the feature type.
		 /// </summary>
		 PropFeature create(string tag, string oper);
	}
}
