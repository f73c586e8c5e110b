namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of HideDraw: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class HideDrawImpl : GeomObjectSelectionImpl, HideDraw
	{
		internal HideDrawImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
