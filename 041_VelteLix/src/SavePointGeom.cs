using Rennetor;
using RallaVik;
using RallaVik.Math;
using RallaVik.UI;
using RallaVik.Java;
using RallaVik.Struct.Container;
using RallaVik.Struct.Base;
namespace VelteLix
{
	public interface SavePointGeom : ModelEntity, PrimitiveModelEntity
	{
		 SavePointSelectionList selection();
		 SavePointSelection selection(string tag);
		 SavePointViewList view();
		 SavePointView view(string tag);
	}
}
