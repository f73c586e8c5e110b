/*
 * A GeomList subtype that declares no members of its own.
 */
namespace VelteLix
{
	public interface ComponentGeomList : GeomList
	{
	}
}
