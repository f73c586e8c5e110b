/*
 * List proxy for batch features. create adds a feature on the server and returns its proxy, and
 * move sends a tag together with a new position.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of BatchFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class BatchFeatureListImpl : PropFeatureListImpl, BatchFeatureList
	{
		internal BatchFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public BatchFeature create(string tag, string oper) {
			return (BatchFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
		/// <summary>
		/// newPosition goes to the server without any check here, so the server decides how an
		/// out-of-range position is handled.
		/// </summary>
		public void move(string tag,int newPosition) {
			APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
		}
}
}
