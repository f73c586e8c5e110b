using com.rennetor.mesh;
using com.rennetor.mesh.export;
using com.rennetor.mesh.feature;
using com.rennetor.mesh.sequence.boundary.adapted;
using com.rennetor.model;
using com.rennetor.model.util;

namespace VelteLix
{
	/// <summary>
	/// Export wrapper with only a constructor; its behaviour comes from PropFeatureImpl.
	/// </summary>
	public class MeshExportImpl : PropFeatureImpl, MeshExport
	{
		internal MeshExportImpl(int ModelID, int ObjectID, int[] ObjectLocation)
			: base(ModelID, ObjectID, ObjectLocation)
		{ }
	}
}
