/*
 * Declares a HideGeom subtype that is also a selection, adding no members.
 */
namespace VelteLix
{
	public interface SavePointHideGeom : HideGeom, LocalSelection, Selection, AbstractSelection, ModelEntity, PrimitiveModelEntity
	{
	}
}

