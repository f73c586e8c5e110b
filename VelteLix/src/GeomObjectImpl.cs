namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomObject: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomObjectImpl : ModelEntityImpl, GeomObject
	{
		internal GeomObjectImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
