/*
 * Proxies the list of geometry sequences; each member sends its arguments to APIEngine.RunMethod,
 * and each create casts the reply to GeomSequence.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomListImpl : ModelEntityListImpl<GeomSequence>, GeomList
	{
		internal GeomListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// Three create overloads share the remote name: create("g1", 3) sends 0, "g1", 5, 3, while
		/// create("g1", "t", 3) sends 0, "g1", 0, "t", 5, 3.
		/// </summary>
		public GeomSequence create(string tag, int sdim) {
			return (GeomSequence) APIEngine.RunMethod(this, "create", 0, tag, 5, sdim);
		}
		public GeomSequence create(string geomTag, string meshTag, string fileName) {
			return (GeomSequence) APIEngine.RunMethod(this, "create", 0, geomTag, 0, meshTag, 0, fileName);
		}
		public void run() {
			APIEngine.RunMethod(this, "run");
		}
		public GeomSequence create(string tag, string type, int sdim) {
			return (GeomSequence) APIEngine.RunMethod(this, "create", 0, tag, 0, type, 5, sdim);
		}
		/// <summary>
		/// tags and partTagsInFile are string[] values sent with code 1 on either side of filename;
		/// link sends the same shape.
		/// </summary>
		public void load(string[] tags, string filename, string[] partTagsInFile) {
			APIEngine.RunMethod(this, "load", 1, tags, 0, filename, 1, partTagsInFile);
		}
		public void link(string[] tags, string filename, string[] partTagsInFile) {
			APIEngine.RunMethod(this, "link", 1, tags, 0, filename, 1, partTagsInFile);
		}
		public void move(string tag,int newPosition) {
			APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
		}
}
}
