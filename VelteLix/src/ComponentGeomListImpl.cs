namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentGeomList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentGeomListImpl : GeomListImpl, ComponentGeomList
	{
		internal ComponentGeomListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
