namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomContainer: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomContainerImpl : ModelEntityImpl, GeomContainer
	{
		internal GeomContainerImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
