/*
 * Lists, fetches and creates the container's features through blocking server calls, each of which
 * returns a proxy built from the server's answer.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of CapeOpen: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class CapeOpenImpl : ModelEntityImpl, CapeOpen
	{
		internal CapeOpenImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public CapeOpenFeatureList feature() {
			return (CapeOpenFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public CapeOpenFeature feature(string tag) {
			return (CapeOpenFeature) APIEngine.RunMethod(this, "feature", 0, tag);
		}
		/// <summary>
		/// Sends tag, then oper, each preceded by its type code.
		/// </summary>
		public CapeOpenFeature create(string tag, string oper) {
			return (CapeOpenFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
	}
}
