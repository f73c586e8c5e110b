/*
 * Declares a list of SavePointData items, adding no members to its bases.
 */
namespace VelteLix
{
	public interface SavePointDataList : GenericModelEntityList<SavePointData>, ModelEntityList<SavePointData>, ModelEntity, PrimitiveModelEntity
	{
	}
}

