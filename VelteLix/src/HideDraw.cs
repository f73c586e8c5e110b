/*
 * Types HideDraw as a GeomObjectSelection with no members of its own.
 */
namespace VelteLix
{
	public interface HideDraw : GeomObjectSelection
	{
	}
}
