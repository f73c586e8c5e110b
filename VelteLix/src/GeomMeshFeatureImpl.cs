/*
 * Reports a feature's build state through RunMethod calls that take no arguments; the flags unbox
 * to bool, and the messages are cast to string or string[].
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomMeshFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomMeshFeatureImpl : PropFeatureImpl, GeomMeshFeature
	{
		internal GeomMeshFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// Because the reply is unboxed, a null reply throws rather than reading as false.
		/// </summary>
		public bool isBuilt() {
			return (bool) APIEngine.RunMethod(this, "isBuilt");
		}
		public bool hasError() {
			return (bool) APIEngine.RunMethod(this, "hasError");
		}
		public bool hasProblem() {
			return (bool) APIEngine.RunMethod(this, "hasProblem");
		}
		public bool hasWarning() {
			return (bool) APIEngine.RunMethod(this, "hasWarning");
		}
		public string message() {
			return (string) APIEngine.RunMethod(this, "message");
		}
		public string status() {
			return (string) APIEngine.RunMethod(this, "status");
		}
		public void importData() {
			APIEngine.RunMethod(this, "importData");
		}
		/// <summary>
		/// These are reference casts, so a null reply is returned as null rather than as an empty
		/// array, and callers should check before iterating.
		/// </summary>
		public string[] errors() {
			return (string[]) APIEngine.RunMethod(this, "errors");
		}
		public string[] problems() {
			return (string[]) APIEngine.RunMethod(this, "problems");
		}
		public string[] warnings() {
			return (string[]) APIEngine.RunMethod(this, "warnings");
		}
	}
}
