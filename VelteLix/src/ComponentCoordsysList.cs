/*
 * Redeclares create with new so that, for this list, it returns a Coordsys.
 */
namespace VelteLix
{
	public interface ComponentCoordsysList : CoordsysList
	{
		new Coordsys create(string tag, string type);
	}
}
