
/*
 * Wraps a mesh export object and adds nothing to what the base class provides.
 */
namespace VelteLix
{
	public class MeshExportImpl : PropFeatureImpl, MeshExport
	{
		internal MeshExportImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }
	}
}
