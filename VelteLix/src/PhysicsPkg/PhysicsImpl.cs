/*
 * Proxies a physics interface, exposing its geom string, properties, features, fields, type,
 * diagram and feature info, and creating child features. Each member is one APIEngine.RunMethod
 * call on this proxy, and its result is cast to the declared type. selection() comes from
 * SelectionEntityImpl, so selection access goes through the same engine call.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of Physics: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class PhysicsImpl : SelectionEntityImpl, Physics
	{
		internal PhysicsImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string geom() {
			return (string) APIEngine.RunMethod(this, "geom");
		}
		/// <summary>
		/// prop() and prop(propname) use the same engine method name. Only the string argument,
		/// sent with code 0, separates the list request from the single-item request; field and
		/// feature follow the same pattern.
		/// </summary>
		public PhysicsPropList prop() {
			return (PhysicsPropList) APIEngine.RunMethod(this, "prop");
		}
		public PhysicsFeatureList feature() {
			return (PhysicsFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public PhysicsFeature feature(string tag) {
			return (PhysicsFeature) APIEngine.RunMethod(this, "feature", 0, tag);
		}
		public PhysicsField field(string field) {
			return (PhysicsField) APIEngine.RunMethod(this, "field", 0, field);
		}
		public PhysicsProp prop(string propname) {
			return (PhysicsProp) APIEngine.RunMethod(this, "prop", 0, propname);
		}
		public PhysicsFieldList field() {
			return (PhysicsFieldList) APIEngine.RunMethod(this, "field");
		}
		public string getType() {
			return (string) APIEngine.RunMethod(this, "getType");
		}
		public Diagram diagram() {
			return (Diagram) APIEngine.RunMethod(this, "diagram");
		}
		public FeatureInfoList featureInfo() {
			return (FeatureInfoList) APIEngine.RunMethod(this, "featureInfo");
		}
		public FeatureInfo featureInfo(string tag) {
			return (FeatureInfo) APIEngine.RunMethod(this, "featureInfo", 0, tag);
		}
		public PhysicsFeature create(string tag, string feature) {
			return (PhysicsFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, feature);
		}
		public PhysicsFeature create(string tag, string feature, int dim) {
			// dim is appended with int code 5 after the tag and feature type.
			return (PhysicsFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, feature, 5, dim);
		}
	}
}
