namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of CapeOpenFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class CapeOpenFeatureListImpl : FunctionFeatureListImpl, CapeOpenFeatureList
	{
		internal CapeOpenFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public CapeOpenFeature create(string tag, string oper) {
			return (CapeOpenFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
	}
}
