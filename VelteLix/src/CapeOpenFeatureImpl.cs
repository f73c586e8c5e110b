/*
 * Each member is a blocking server call, and its answer becomes a CapeOpenFeature or
 * CapeOpenFeatureList proxy.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of CapeOpenFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class CapeOpenFeatureImpl : FunctionFeatureImpl, CapeOpenFeature
	{
		internal CapeOpenFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public CapeOpenFeatureList feature() {
			return (CapeOpenFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public CapeOpenFeature feature(string tag) {
			return (CapeOpenFeature) APIEngine.RunMethod(this, "feature", 0, tag);
		}
		/// <summary>
		/// Returns a new proxy instance built from the answer, never this same C# object, so do not
		/// compare the result by reference.
		/// </summary>
		public CapeOpenFeature storePersistenceData() {
			return (CapeOpenFeature) APIEngine.RunMethod(this, "storePersistenceData");
		}
		public CapeOpenFeature create(string tag, string oper) {
			return (CapeOpenFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
	}
}
