/*
 * Forwards each FunctionFeature call to APIEngine.RunMethod, passing this proxy, the remote method
 * name and each argument after an integer code; the reply comes back as object and is cast to the
 * declared return type.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of FunctionFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class FunctionFeatureImpl : PropFeatureImpl, FunctionFeature
	{
		internal FunctionFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// feature() and feature(tag) share one remote name; the form with no arguments expects a
		/// list, and the tagged form expects a single FunctionFeature.
		/// </summary>
		public FunctionFeatureList feature() {
			return (FunctionFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public FunctionFeature feature(string tag) {
			return (FunctionFeature) APIEngine.RunMethod(this, "feature", 0, tag);
		}
		public FunctionFeature model(string model) {
			return (FunctionFeature) APIEngine.RunMethod(this, "model", 0, model);
		}
		public void importData() {
			APIEngine.RunMethod(this, "importData");
		}
		public void exportData(string filename) {
			APIEngine.RunMethod(this, "exportData", 0, filename);
		}
		public void discardData() {
			APIEngine.RunMethod(this, "discardData");
		}
		public string[] functionNames() {
			return (string[]) APIEngine.RunMethod(this, "functionNames");
		}
		public FunctionFeature create(string tag, string oper) {
			return (FunctionFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
	}
}
