/*
 * Empty interface extending GeomFeature with no members of its own.
 */
namespace VelteLix
{
	public interface WorkPlaneFeature : GeomFeature
	{
	}
}

