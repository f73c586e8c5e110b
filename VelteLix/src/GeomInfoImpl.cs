/*
 * Proxies GeomInfo geometry queries: each member makes one APIEngine.RunMethod call with this
 * object, the remote method name and code/argument pairs, then casts the reply. In this file the
 * codes always line up with types (5 for int, 6 for int[], 13 for double[], 14 for double[][]), so
 * a parameter's code must change along with its type. It exposes the same remote names as
 * GeomContainerImpl but derives directly from ModelEntityImpl, so neither class reuses the other's
 * code. Nothing is validated or cached on this side, and every call goes through RunMethod.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomInfo: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomInfoImpl : ModelEntityImpl, GeomInfo
	{
		/// <summary>
		/// Internal constructor; the identifiers pass unchanged to ModelEntityImpl, and the proxy
		/// keeps no further fields.
		/// </summary>
		internal GeomInfoImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// Sends only the method name and ignores the returned object.
		/// </summary>
		public void check() {
			APIEngine.RunMethod(this, "check");
		}
		/// <summary>
		/// For each curve query, s is a double[] sent with code 13 after the edge index; an empty
		/// or null s is passed through unchanged.
		/// </summary>
		public double[] edgeCurvature(int edge, double[] s) {
			return (double[]) APIEngine.RunMethod(this, "edgeCurvature", 5, edge, 13, s);
		}
		public double[][] edgeDDDX(int edge,double[] s) {
			return (double[][]) APIEngine.RunMethod(this, "edgeDDDX", 5, edge, 13, s);
		}
		public double[][] edgeDDX(int edge,double[] s) {
			return (double[][]) APIEngine.RunMethod(this, "edgeDDX", 5, edge, 13, s);
		}
		public double[][] edgeDX(int edge,double[] s) {
			return (double[][]) APIEngine.RunMethod(this, "edgeDX", 5, edge, 13, s);
		}
		/// <summary>
		/// Each of edge, face1 and face2 is an int[] with code 6; nothing here requires them to
		/// have equal lengths.
		/// </summary>
		public double[] edgeMaxFaceAngle(int[] edge,int[] face1,int[] face2) {
			return (double[]) APIEngine.RunMethod(this, "edgeMaxFaceAngle", 6, edge, 6, face1, 6, face2);
		}
		public double[][] edgeNormal(int edge, double[] s) {
			return (double[][]) APIEngine.RunMethod(this, "edgeNormal", 5, edge, 13, s);
		}
		public double[] edgeParamRange(int edge) {
			return (double[]) APIEngine.RunMethod(this, "edgeParamRange", 5, edge);
		}
		public double[] edgeTorsion(int edge, double[] s) {
			return (double[]) APIEngine.RunMethod(this, "edgeTorsion", 5, edge, 13, s);
		}
		public double[][] edgeX(int edge,double[] s) {
			return (double[][]) APIEngine.RunMethod(this, "edgeX", 5, edge, 13, s);
		}
		/// <summary>
		/// faceDDX expects a four-level jagged array, while faceDX, faceFF1 and faceFF2 expect
		/// three levels; a reply of any other shape fails the cast with InvalidCastException.
		/// </summary>
		public double[][][][] faceDDX(int face,double[][] param) {
			return (double[][][][]) APIEngine.RunMethod(this, "faceDDX", 5, face, 14, param);
		}
		public double[][][] faceDX(int face,double[][] param) {
			return (double[][][]) APIEngine.RunMethod(this, "faceDX", 5, face, 14, param);
		}
		public double[][][] faceFF1(int face,double[][] param) {
			return (double[][][]) APIEngine.RunMethod(this, "faceFF1", 5, face, 14, param);
		}
		public double[][][] faceFF2(int face,double[][] param) {
			return (double[][][]) APIEngine.RunMethod(this, "faceFF2", 5, face, 14, param);
		}
		/// <summary>
		/// The face index goes first with code 5, then param with code 14, the same order as every
		/// face query here.
		/// </summary>
		public double[] faceGaussCurvature(int face, double[][] param) {
			return (double[]) APIEngine.RunMethod(this, "faceGaussCurvature", 5, face, 14, param);
		}
		public double[] faceMeanCurvature(int face, double[][] param) {
			return (double[]) APIEngine.RunMethod(this, "faceMeanCurvature", 5, face, 14, param);
		}
		public double[][] faceNormal(int face, double[][] param) {
			return (double[][]) APIEngine.RunMethod(this, "faceNormal", 5, face, 14, param);
		}
		public double[] faceParamRange(int face) {
			return (double[]) APIEngine.RunMethod(this, "faceParamRange", 5, face);
		}
		public double[][] faceX(int face,double[][] param) {
			return (double[][]) APIEngine.RunMethod(this, "faceX", 5, face, 14, param);
		}
		/// <summary>
		/// Overload pair: getAdj(3, 2) sends 5, 3, 5, 2 and expects int[][], while getAdj(3, 2, 4)
		/// adds 5, 4 and expects int[]; getAdjOrient, getAdjExt and getAdjExtOrient follow the same
		/// pattern.
		/// </summary>
		public int[][] getAdj(int fromDim, int toDim) {
			return (int[][]) APIEngine.RunMethod(this, "getAdj", 5, fromDim, 5, toDim);
		}
		public int[] getAdj(int fromDim, int toDim, int fromIdx) {
			return (int[]) APIEngine.RunMethod(this, "getAdj", 5, fromDim, 5, toDim, 5, fromIdx);
		}
		public int[][] getAdjOrient(int fromDim, int toDim) {
			return (int[][]) APIEngine.RunMethod(this, "getAdjOrient", 5, fromDim, 5, toDim);
		}
		public int[] getAdjOrient(int fromDim, int toDim, int fromIdx) {
			return (int[]) APIEngine.RunMethod(this, "getAdjOrient", 5, fromDim, 5, toDim, 5, fromIdx);
		}
		/// <summary>
		/// getAdjSparse has only the two-argument form.
		/// </summary>
		public int[][] getAdjSparse(int fromDim, int toDim) {
			return (int[][]) APIEngine.RunMethod(this, "getAdjSparse", 5, fromDim, 5, toDim);
		}
		public double[] getBoundingBox() {
			return (double[]) APIEngine.RunMethod(this, "getBoundingBox");
		}
		public double[][] getEdge() {
			return (double[][]) APIEngine.RunMethod(this, "getEdge");
		}
		public double[][] getFace() {
			return (double[][]) APIEngine.RunMethod(this, "getFace");
		}
		/// <summary>
		/// Integer counts are unboxed, so the engine must reply with a boxed int; null throws
		/// NullReferenceException and a boxed long throws InvalidCastException.
		/// </summary>
		public int getNBoundaries() {
			return (int) APIEngine.RunMethod(this, "getNBoundaries");
		}
		public int getNDomains() {
			return (int) APIEngine.RunMethod(this, "getNDomains");
		}
		public int getNEdges() {
			return (int) APIEngine.RunMethod(this, "getNEdges");
		}
		public int getNFaces() {
			return (int) APIEngine.RunMethod(this, "getNFaces");
		}
		public int[] getNEntities() {
			return (int[]) APIEngine.RunMethod(this, "getNEntities");
		}
		public int[] getNEntitiesMesh() {
			return (int[]) APIEngine.RunMethod(this, "getNEntitiesMesh");
		}
		public int getNVertices() {
			return (int) APIEngine.RunMethod(this, "getNVertices");
		}
		/// <summary>
		/// Array getters cast by reference, so a null reply comes back as null rather than
		/// throwing.
		/// </summary>
		public double[][] getPEdge() {
			return (double[][]) APIEngine.RunMethod(this, "getPEdge");
		}
		public double[][] getPVertex() {
			return (double[][]) APIEngine.RunMethod(this, "getPVertex");
		}
		public double[] getSD() {
			return (double[]) APIEngine.RunMethod(this, "getSD");
		}
		public int getSDim() {
			return (int) APIEngine.RunMethod(this, "getSDim");
		}
		public int[][] getStartEnd() {
			return (int[][]) APIEngine.RunMethod(this, "getStartEnd");
		}
		public string getType() {
			return (string) APIEngine.RunMethod(this, "getType");
		}
		public int[][] getUpDown() {
			return (int[][]) APIEngine.RunMethod(this, "getUpDown");
		}
		public int[][] getUpDownExt() {
			return (int[][]) APIEngine.RunMethod(this, "getUpDownExt");
		}
		public double[][] getVertex() {
			return (double[][]) APIEngine.RunMethod(this, "getVertex");
		}
		public double[][] getVertexCoord() {
			return (double[][]) APIEngine.RunMethod(this, "getVertexCoord");
		}
		public int[] getVertexDomain() {
			return (int[]) APIEngine.RunMethod(this, "getVertexDomain");
		}
		public double[][] getVtx() {
			return (double[][]) APIEngine.RunMethod(this, "getVtx");
		}
		public bool hasCadRep() {
			return (bool) APIEngine.RunMethod(this, "hasCadRep");
		}
		/// <summary>
		/// Unboxing to bool means a null reply throws instead of returning false.
		/// </summary>
		public bool exists() {
			return (bool) APIEngine.RunMethod(this, "exists");
		}
		public bool voidsAreLabeled() {
			return (bool) APIEngine.RunMethod(this, "voidsAreLabeled");
		}
		public int[][] getAdjExt(int fromDim, int toDim) {
			return (int[][]) APIEngine.RunMethod(this, "getAdjExt", 5, fromDim, 5, toDim);
		}
		public int[] getAdjExt(int fromDim, int toDim, int fromIdx) {
			return (int[]) APIEngine.RunMethod(this, "getAdjExt", 5, fromDim, 5, toDim, 5, fromIdx);
		}
		public int[][] getAdjExtOrient(int fromDim, int toDim) {
			return (int[][]) APIEngine.RunMethod(this, "getAdjExtOrient", 5, fromDim, 5, toDim);
		}
		public int[] getAdjExtOrient(int fromDim, int toDim, int fromIdx) {
			return (int[]) APIEngine.RunMethod(this, "getAdjExtOrient", 5, fromDim, 5, toDim, 5, fromIdx);
		}
		public int getNFiniteVoids() {
			return (int) APIEngine.RunMethod(this, "getNFiniteVoids");
		}
	}
}
