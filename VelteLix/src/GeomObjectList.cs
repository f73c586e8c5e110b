/*
 * Typed list interface of GeomObject that adds nothing to ModelEntityList.
 */
namespace VelteLix
{
	public interface GeomObjectList : ModelEntityList<GeomObject>
	{
	}
}
