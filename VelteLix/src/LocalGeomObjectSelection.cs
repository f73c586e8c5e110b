/*
 * Types a local selection as a GeomObjectSelection with no added members.
 */
namespace VelteLix
{
	public interface LocalGeomObjectSelection : GeomObjectSelection
	{
	}
}
