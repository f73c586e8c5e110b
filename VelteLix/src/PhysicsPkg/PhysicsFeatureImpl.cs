/*
 * Proxies one physics feature. Reading subfeatures, type, feature info or selection, creating a
 * child feature, and discarding or importing data are each one APIEngine.RunMethod call on this
 * proxy, with the result cast to the declared type.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of PhysicsFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class PhysicsFeatureImpl : ParameterEntityImpl, PhysicsFeature
	{
		internal PhysicsFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public PhysicsFeatureList feature() {
			return (PhysicsFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public PhysicsFeature feature(string tag) {
			return (PhysicsFeature) APIEngine.RunMethod(this, "feature", 0, tag);
		}
		public string getType() {
			return (string) APIEngine.RunMethod(this, "getType");
		}
		public FeatureInfoList featureInfo() {
			return (FeatureInfoList) APIEngine.RunMethod(this, "featureInfo");
		}
		public FeatureInfo featureInfo(string tag) {
			return (FeatureInfo) APIEngine.RunMethod(this, "featureInfo", 0, tag);
		}
		public XDLocalSelection selection() {
			return (XDLocalSelection) APIEngine.RunMethod(this, "selection");
		}
		public PhysicsFeature create(string tag, string feature) {
			return (PhysicsFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, feature);
		}
		public PhysicsFeature create(string tag, string feature, int dim) {
			// dim goes last with int code 5, whereas create(tag, feature) sends only the two
			// strings, each with code 0.
			return (PhysicsFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, feature, 5, dim);
		}
		public void discardData() {
			// Void members send just the method name and drop whatever RunMethod returns.
			APIEngine.RunMethod(this, "discardData");
		}
		public void importData() {
			APIEngine.RunMethod(this, "importData");
		}
	}
}
