/*
 * Declares a HideGeom list that is also a SelectionContainer, adding no members.
 */
namespace VelteLix
{
	public interface SavePointHideGeomList : HideGeomList, ModelEntityList<HideGeom>, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
	}
}

