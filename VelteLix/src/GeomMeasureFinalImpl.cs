/*
 * Forwards measurement queries to APIEngine.RunMethod; volumes unbox to double, so a null or
 * non-double reply throws, and selection() expects a MeshSelection.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomMeasureFinal: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomMeasureFinalImpl : ModelEntityImpl, GeomMeasureFinal
	{
		internal GeomMeasureFinalImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public int[] getNEntities() {
			return (int[]) APIEngine.RunMethod(this, "getNEntities");
		}
		public MeshSelection selection() {
			return (MeshSelection) APIEngine.RunMethod(this, "selection");
		}
		public double getVolume() {
			return (double) APIEngine.RunMethod(this, "getVolume");
		}
		/// <summary>
		/// Same call shape as getVolume; only the remote name differs.
		/// </summary>
		public double getBoundaryVolume() {
			return (double) APIEngine.RunMethod(this, "getBoundaryVolume");
		}
		/// <summary>
		/// Both vertex queries take no arguments and return a flat double[].
		/// </summary>
		public double[] getVtxCoord() {
			return (double[]) APIEngine.RunMethod(this, "getVtxCoord");
		}
		public double[] getVtxDistance() {
			return (double[]) APIEngine.RunMethod(this, "getVtxDistance");
		}
	}
}
