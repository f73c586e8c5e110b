namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentSelectionList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentSelectionListImpl : SelectionListImpl, ComponentSelectionList
	{
		internal ComponentSelectionListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
