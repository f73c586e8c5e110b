namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentFunctionFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentFunctionFeatureListImpl : FunctionFeatureListImpl, ComponentFunctionFeatureList
	{
		internal ComponentFunctionFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
