using Rennetor;
using RallaVik;
using RallaVik.Math;
using RallaVik.UI;
using RallaVik.Java;
using RallaVik.Struct.Container;
using RallaVik.Struct.Base;
namespace VelteLix
{
	public interface SavePointData : ModelEntity, PrimitiveModelEntity
	{
		 /// <summary>
		 /// Save points hold geometries, and each geometry holds selections and views.
		 /// </summary>
		 SavePointGeomList geom();
		 SavePointGeom geom(string tag);
	}
}
