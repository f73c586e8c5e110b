namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomSubsequence: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomSubsequenceImpl : GeomSequenceImpl, GeomSubsequence
	{
		internal GeomSubsequenceImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
