namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of LocalGeomObjectSelection: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class LocalGeomObjectSelectionImpl : GeomObjectSelectionImpl, LocalGeomObjectSelection
	{
		internal LocalGeomObjectSelectionImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
