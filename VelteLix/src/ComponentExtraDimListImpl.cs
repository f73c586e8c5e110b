namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentExtraDimList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentExtraDimListImpl : ExtraDimListImpl, ComponentExtraDimList
	{
		internal ComponentExtraDimListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
