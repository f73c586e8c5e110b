/*
 * Every member is one blocking APIEngine.RunMethod call. So run, continueRun and attach return
 * only after the server answers, and they wait and resend the call while the server reports itself
 * locked.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of BatchFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class BatchFeatureImpl : PropFeatureImpl, BatchFeature
	{
		internal BatchFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public void attach(string study) {
			APIEngine.RunMethod(this, "attach", 0, study);
		}
		public void continueRun() {
			APIEngine.RunMethod(this, "continueRun");
		}
		public BatchFeature create(string tag, string oper) {
			return (BatchFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
		public void detach() {
			APIEngine.RunMethod(this, "detach");
		}
		/// <summary>
		/// feature() returns the whole child list as one proxy; feature(tag) asks for one child by
		/// its tag.
		/// </summary>
		public BatchFeatureList feature() {
			return (BatchFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public BatchFeature feature(string tag) {
			return (BatchFeature) APIEngine.RunMethod(this, "feature", 0, tag);
		}
		public void getInitialValue() {
			APIEngine.RunMethod(this, "getInitialValue");
		}
		public bool isAttached() {
			return (bool) APIEngine.RunMethod(this, "isAttached");
		}
		public void run() {
			APIEngine.RunMethod(this, "run");
		}
		/// <summary>
		/// study() reads the tag and study(tag) sets it; both send the same method name and differ
		/// only in the arguments sent.
		/// </summary>
		public string study() {
			return (string) APIEngine.RunMethod(this, "study");
		}
		public void study(string tag) {
			APIEngine.RunMethod(this, "study", 0, tag);
		}
	}
}
