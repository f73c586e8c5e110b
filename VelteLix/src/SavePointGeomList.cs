/*
 * Declares a list of SavePointGeom items, adding no members to its bases.
 */
namespace VelteLix
{
	public interface SavePointGeomList : GenericModelEntityList<SavePointGeom>, ModelEntityList<SavePointGeom>, ModelEntity, PrimitiveModelEntity
	{
	}
}

