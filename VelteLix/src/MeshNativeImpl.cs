
/*
 * Wraps a mesh native object and adds no calls beyond its base class.
 */
namespace VelteLix
{
	public class MeshNativeImpl : GeomInfoBaseImpl, MeshNative
	{
		internal MeshNativeImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }
	}
}
