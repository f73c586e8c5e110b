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
	/// <summary>
	/// run() on the list is separate from run() on each NumericalFeature.
	/// </summary>
	public interface NumericalFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
	{
		 void run();
		 NumericalFeature create(string tag, string oper);
	}
}
