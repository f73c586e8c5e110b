/*
 * Gives access to save point geometry entries, either as a list or one by tag.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface SavePointData : ModelEntity, PrimitiveModelEntity
	{
		 SavePointGeomList geom();
		 SavePointGeom geom(string tag);
	}
}
