/*
 * Each member is one blocking call through APIEngine.RunMethod, and the answer is cast to the
 * member's type. Setters such as geom(gtag), coord and sorder(order) return a Frame proxy, which
 * is built anew from the server's answer each time. Because they return a Frame, these setters can
 * be chained.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of Frame: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class FrameImpl : ModelEntityImpl, Frame
	{
		internal FrameImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public FrameFeature sshape(string tag) {
			return (FrameFeature) APIEngine.RunMethod(this, "sshape", 0, tag);
		}
		public FrameFeatureList sshape() {
			return (FrameFeatureList) APIEngine.RunMethod(this, "sshape");
		}
		public Frame geom(string gtag) {
			return (Frame) APIEngine.RunMethod(this, "geom", 0, gtag);
		}
		public string geom() {
			return (string) APIEngine.RunMethod(this, "geom");
		}
		public string[] coord() {
			return (string[]) APIEngine.RunMethod(this, "coord");
		}
		/// <summary>
		/// Sends the whole list as a single array argument, whereas coord(pos, coord) sends the
		/// integer position first and then the name.
		/// </summary>
		public Frame coord(string[] coordlist) {
			return (Frame) APIEngine.RunMethod(this, "coord", 1, coordlist);
		}
		public Frame coord(int pos, string coord) {
			return (Frame) APIEngine.RunMethod(this, "coord", 5, pos, 0, coord);
		}
		public bool isGeometryFrame() {
			return (bool) APIEngine.RunMethod(this, "isGeometryFrame");
		}
		/// <summary>
		/// sorder() reads the value; sorder(order) sends a new value and returns a Frame.
		/// </summary>
		public int sorder() {
			return (int) APIEngine.RunMethod(this, "sorder");
		}
		public Frame sorder(int order) {
			return (Frame) APIEngine.RunMethod(this, "sorder", 5, order);
		}
		/// <summary>
		/// geometryFrame, materialFrame, meshFrame and spatialFrame each ask the server for a
		/// related Frame, and each matching is...Frame member returns the server's bool.
		/// </summary>
		public Frame geometryFrame() {
			return (Frame) APIEngine.RunMethod(this, "geometryFrame");
		}
		public string identifier() {
			return (string) APIEngine.RunMethod(this, "identifier");
		}
		public string varNameSuffix() {
			return (string) APIEngine.RunMethod(this, "varNameSuffix");
		}
		public bool isMaterialFrame() {
			return (bool) APIEngine.RunMethod(this, "isMaterialFrame");
		}
		public bool isMeshFrame() {
			return (bool) APIEngine.RunMethod(this, "isMeshFrame");
		}
		public Frame materialFrame() {
			return (Frame) APIEngine.RunMethod(this, "materialFrame");
		}
		public Frame meshFrame() {
			return (Frame) APIEngine.RunMethod(this, "meshFrame");
		}
		public bool isSpatialFrame() {
			return (bool) APIEngine.RunMethod(this, "isSpatialFrame");
		}
		public Frame spatialFrame() {
			return (Frame) APIEngine.RunMethod(this, "spatialFrame");
		}
		public string[] inPlaneCoord() {
			return (string[]) APIEngine.RunMethod(this, "inPlaneCoord");
		}
	}
}
