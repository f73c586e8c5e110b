/*
 * Types MeshNative as a GeomInfoBase, adding no members of its own.
 */
namespace VelteLix
{
	public interface MeshNative : GeomInfoBase
	{
	}
}

