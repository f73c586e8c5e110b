/*
 * Gives access to save point selections and views, each either as a list or one by tag.
 */
using Rennetor;
using RallaVik;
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
