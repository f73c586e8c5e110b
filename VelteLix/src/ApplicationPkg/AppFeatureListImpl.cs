namespace VelteLix.ApplicationPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of AppFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class AppFeatureListImpl : PropFeatureListImpl, AppFeatureList
	{
		internal AppFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public AppFeature create(string tag, string oper) {
			return (AppFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
	}
}
