namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of BEMFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class BEMFeatureListImpl : PropFeatureListImpl, BEMFeatureList
	{
		internal BEMFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public new BEMFeature create(string tag, string type) {
			return (BEMFeature) APIEngine.RunMethod(this, "create", TYPE_String, tag, TYPE_String, type);
		}
	}
}
