/*
 * Sends the feature's calls to the server through blocking APIEngine.RunMethod calls. feature and
 * create return new proxies built from the server's answer, and run returns only once its answer
 * arrives.
 */
namespace VelteLix.ApplicationPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of AppFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class AppFeatureImpl : PropFeatureImpl, AppFeature
	{
		internal AppFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public AppFeatureList feature() {
			return (AppFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public AppFeature feature(string tag) {
			return (AppFeature) APIEngine.RunMethod(this, "feature", 0, tag);
		}
		public void run(string action) {
			APIEngine.RunMethod(this, "run", 0, action);
		}
		public AppFeature create(string tag, string oper) {
			return (AppFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
	}
}
