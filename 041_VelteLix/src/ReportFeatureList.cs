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
	public interface ReportFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
	{
		 /// <summary>
		 /// Returns ReportFeature even though the list is typed over PropFeature.
		 /// </summary>
		 ReportFeature create(string tag, string type);
	}
}
