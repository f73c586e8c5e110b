namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomObjectList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomObjectListImpl : ModelEntityListImpl<GeomObject>, GeomObjectList
	{
		internal GeomObjectListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
