namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentCplList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentCplListImpl : CplListImpl, ComponentCplList
	{
		internal ComponentCplListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
