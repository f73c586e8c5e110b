namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomInfoBase: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomInfoBaseImpl : ModelEntityImpl, GeomInfoBase
	{
		internal GeomInfoBaseImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
