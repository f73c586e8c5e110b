/*
 * Container proxy for batch features: create, remove, get and clear act by tag through one server
 * call each. Because nothing is cached here, size and tags report the server's state at the moment
 * of each call.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of BatchList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class BatchListImpl : ModelEntityImpl, BatchList
	{
		internal BatchListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public BatchFeature create(string tag, string type) {
			return (BatchFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, type);
		}
		public void remove(string tag) {
			APIEngine.RunMethod(this, "remove", 0, tag);
		}
		public BatchFeatureList feature() {
			return (BatchFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public string[] tags() {
			return (string[]) APIEngine.RunMethod(this, "tags");
		}
		public int size() {
			return (int) APIEngine.RunMethod(this, "size");
		}
		/// <summary>
		/// Returns the proxy that the answer names, or null when the answer carries no value.
		/// </summary>
		public BatchFeature get(string tag) {
			return (BatchFeature) APIEngine.RunMethod(this, "get", 0, tag);
		}
		public void clear() {
			APIEngine.RunMethod(this, "clear");
		}
	}
}
