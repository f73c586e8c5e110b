/*
 * Exposes export settings as get/set pairs that each make one APIEngine.RunMethod call; getters
 * cast the reply to string, and setters send one string with code 0 and discard the reply.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomExport: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomExportImpl : ModelEntityImpl, GeomExport
	{
		internal GeomExportImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string getCompat() {
			return (string) APIEngine.RunMethod(this, "getCompat");
		}
		/// <summary>
		/// The value is sent without any check in this class.
		/// </summary>
		public void setCompat(string value) {
			APIEngine.RunMethod(this, "setCompat", 0, value);
		}
		public string getSTLFormat() {
			return (string) APIEngine.RunMethod(this, "getSTLFormat");
		}
		public void setSTLFormat(string value) {
			APIEngine.RunMethod(this, "setSTLFormat", 0, value);
		}
		public string getLengthUnit() {
			return (string) APIEngine.RunMethod(this, "getLengthUnit");
		}
		public void setLengthUnit(string unit) {
			APIEngine.RunMethod(this, "setLengthUnit", 0, unit);
		}
		public string getAcisVersion() {
			return (string) APIEngine.RunMethod(this, "getAcisVersion");
		}
		public void setAcisVersion(string version) {
			APIEngine.RunMethod(this, "setAcisVersion", 0, version);
		}
		/// <summary>
		/// Unlike GeomFeatureImpl.selection, this sends no name, so the engine receives only the
		/// method name.
		/// </summary>
		public GeomObjectSelection selection() {
			return (GeomObjectSelection) APIEngine.RunMethod(this, "selection");
		}
	}
}
