/*
 * Proxies a geometry feature. Every member makes one APIEngine.RunMethod call on this object,
 * adding editing, selection and table calls to the status queries inherited from
 * GeomMeshFeatureImpl. Overload pairs such as problem() and problem(fTag), or feature() and
 * feature(tag), share a remote name and differ only in whether a tag is sent and whether a list or
 * a single item is expected.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomFeatureImpl : GeomMeshFeatureImpl, GeomFeature
	{
		internal GeomFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public GeomObjectGroupSelection detail() {
			return (GeomObjectGroupSelection) APIEngine.RunMethod(this, "detail");
		}
		public GeomFeature find() {
			return (GeomFeature) APIEngine.RunMethod(this, "find");
		}
		public GeomSequence geom() {
			return (GeomSequence) APIEngine.RunMethod(this, "geom");
		}
		public string[] objectNames() {
			return (string[]) APIEngine.RunMethod(this, "objectNames");
		}
		public GeomProblemFeatureList problem() {
			return (GeomProblemFeatureList) APIEngine.RunMethod(this, "problem");
		}
		public GeomProblemFeature problem(string fTag) {
			return (GeomProblemFeature) APIEngine.RunMethod(this, "problem", 0, fTag);
		}
		public GeomObjectSelection selection(string name) {
			return (GeomObjectSelection) APIEngine.RunMethod(this, "selection", 0, name);
		}
		public string[] outputSelection() {
			return (string[]) APIEngine.RunMethod(this, "outputSelection");
		}
		/// <summary>
		/// Returns the reply unboxed as int, so a null or non-int reply throws; the number itself
		/// comes from the engine.
		/// </summary>
		public int vertexNew() {
			return (int) APIEngine.RunMethod(this, "vertexNew");
		}
		public void vertexDelete(int vertex) {
			APIEngine.RunMethod(this, "vertexDelete", 5, vertex);
		}
		public void vertexSnap(int vertex) {
			APIEngine.RunMethod(this, "vertexSnap", 5, vertex);
		}
		/// <summary>
		/// Takes an edge index, not a vertex index, and sends it with code 5.
		/// </summary>
		public void startVertexDisconnect(int edge) {
			APIEngine.RunMethod(this, "startVertexDisconnect", 5, edge);
		}
		public void endVertexDisconnect(int edge) {
			APIEngine.RunMethod(this, "endVertexDisconnect", 5, edge);
		}
		public int edgeNew() {
			return (int) APIEngine.RunMethod(this, "edgeNew");
		}
		public void edgeDelete(int edge) {
			APIEngine.RunMethod(this, "edgeDelete", 5, edge);
		}
		public void importToTable() {
			APIEngine.RunMethod(this, "importToTable");
		}
		/// <summary>
		/// Sends both flags with code 3, addParameters first and then overwriteValues; swapping the
		/// arguments swaps what the engine receives for each.
		/// </summary>
		public void updateCadParamTable(bool addParameters, bool overwriteValues) {
			APIEngine.RunMethod(this, "updateCadParamTable", 3, addParameters, 3, overwriteValues);
		}
		public void importData() {
			APIEngine.RunMethod(this, "importData");
		}
		/// <summary>
		/// featureTag is sent before featureType, the same order GeomFeatureListImpl.create uses.
		/// </summary>
		public GeomFeature create(string featureTag, string featureType) {
			return (GeomFeature) APIEngine.RunMethod(this, "create", 0, featureTag, 0, featureType);
		}
		public GeomFeatureList feature() {
			return (GeomFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public GeomFeature feature(string tag) {
			return (GeomFeature) APIEngine.RunMethod(this, "feature", 0, tag);
		}
	}
}
