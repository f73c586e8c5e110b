/*
 * Sends each call to the server through blocking APIEngine.RunMethod calls, with every string
 * argument preceded by TYPE_String; the answer is cast to BEMFeature, BEMFeatureList or
 * LocalSelection.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of BEMFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class BEMFeatureImpl : PropFeatureImpl, BEMFeature
	{
		internal BEMFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public BEMFeature create(string tag, string type) {
			return (BEMFeature) APIEngine.RunMethod(this, "create", TYPE_String, tag, TYPE_String, type);
		}
		public BEMFeature feature() {
			return (BEMFeature) APIEngine.RunMethod(this, "feature");
		}
		public BEMFeatureList featureList() {
			return (BEMFeatureList) APIEngine.RunMethod(this, "featureList");
		}
		/// <summary>
		/// Declared new, so this LocalSelection-typed member hides the inherited one; a call made
		/// through a PropFeatureImpl reference reaches the base member instead.
		/// </summary>
		public new LocalSelection selection(string name) {
			return (LocalSelection) APIEngine.RunMethod(this, "selection", TYPE_String, name);
		}
	}
}
