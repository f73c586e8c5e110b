/*
 * Types MeshExport as a PropFeature, adding no members of its own.
 */
namespace VelteLix
{
	public interface MeshExport : PropFeature
	{
	}
}

