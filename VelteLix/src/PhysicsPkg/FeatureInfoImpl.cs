/*
 * Reads info tables and string arrays, and sets, checks and releases locks on named values, each
 * with one APIEngine.RunMethod call on this proxy; the overloads that take sdim send it after 5
 * between the name and the data.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of FeatureInfo: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class FeatureInfoImpl : ModelEntityImpl, FeatureInfo
	{
		internal FeatureInfoImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string[][] getInfoTable(string id) {
			return (string[][]) APIEngine.RunMethod(this, "getInfoTable", 0, id);
		}
		/// <summary>
		/// getInfoTable("x") binds to the one-argument overload, because C# prefers a normal-form
		/// match over a params expansion. This overload is reached with at least one option or with
		/// an explicit array, and it sends all the options as one string[] after 1.
		/// </summary>
		public string[][] getInfoTable(string id, params string[] options) {
			return (string[][]) APIEngine.RunMethod(this, "getInfoTable", 0, id, 1, options);
		}
		public string[] getStringArray(string name) {
			return (string[]) APIEngine.RunMethod(this, "getStringArray", 0, name);
		}
		public string[] getStringArray(string name, int sdim) {
			return (string[]) APIEngine.RunMethod(this, "getStringArray", 0, name, 5, sdim);
		}
		public bool isLocked(string name) {
			return (bool) APIEngine.RunMethod(this, "isLocked", 0, name);
		}
		public string removeLock(string name) {
			return (string) APIEngine.RunMethod(this, "removeLock", 0, name);
		}
		public FeatureInfo clearLocks() {
			return (FeatureInfo) APIEngine.RunMethod(this, "clearLocks");
		}
		public FeatureInfo @set(string name, string[] expr) {
			return (FeatureInfo) APIEngine.RunMethod(this, "set", 0, name, 1, expr);
		}
		public FeatureInfo @set(string name, int sdim, string[] expr) {
			return (FeatureInfo) APIEngine.RunMethod(this, "set", 0, name, 5, sdim, 1, expr);
		}
}
}
