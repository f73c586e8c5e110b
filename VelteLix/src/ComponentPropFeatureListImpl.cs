namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentPropFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentPropFeatureListImpl : PropFeatureListImpl, ComponentPropFeatureList
	{
		internal ComponentPropFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
