namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentViewList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentViewListImpl : ViewListImpl, ComponentViewList
	{
		internal ComponentViewListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
