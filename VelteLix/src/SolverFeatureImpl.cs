/*
 * Gives typed access to a remote solver feature in the same way as the other proxies: one
 * RunMethod call per method, with its name and coded arguments, and a cast of the result. Most
 * matrix and vector methods take a string mName as their first argument, so calls that create,
 * fill and read the same matrix or vector all pass the same name. Each reader has a whole-object
 * form and a Block form with start and stop, and often an Imag twin, and each one forwards under
 * its own remote name. The void methods drop RunMethod's result. No state is kept between calls
 * beyond the identifiers given to PropFeatureImpl.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of SolverFeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class SolverFeatureImpl : PropFeatureImpl, SolverFeature
	{
		/// <summary>
		/// Internal constructor; the identifiers go straight to PropFeatureImpl.
		/// </summary>
		internal SolverFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public SolverFeatureList feature() {
			// With no arguments the result is cast to SolverFeatureList; the overload below sends
			// a tag and casts to a single SolverFeature.
			return (SolverFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public SolverFeature feature(string tag) {
			return (SolverFeature) APIEngine.RunMethod(this, "feature", 0, tag);
		}
		public bool hasError() {
			// The three status queries unbox to bool, so a null result throws
			// NullReferenceException instead of reading as false.
			return (bool) APIEngine.RunMethod(this, "hasError");
		}
		public bool hasProblem() {
			return (bool) APIEngine.RunMethod(this, "hasProblem");
		}
		public bool hasWarning() {
			return (bool) APIEngine.RunMethod(this, "hasWarning");
		}
		public SolverProblemFeatureList problem() {
			return (SolverProblemFeatureList) APIEngine.RunMethod(this, "problem");
		}
		public SolverProblemFeature problem(string fname) {
			return (SolverProblemFeature) APIEngine.RunMethod(this, "problem", 0, fname);
		}
		public bool isReal(string mName) {
			return (bool) APIEngine.RunMethod(this, "isReal", 0, mName);
		}
		public int getM(string mName) {
			// getM, getN and getNnz send only the name and unbox the count to int.
			return (int) APIEngine.RunMethod(this, "getM", 0, mName);
		}
		public int getN(string mName) {
			return (int) APIEngine.RunMethod(this, "getN", 0, mName);
		}
		public int getNnz(string mName) {
			return (int) APIEngine.RunMethod(this, "getNnz", 0, mName);
		}
		public double[] getSparseMatrixVal(string mName) {
			return (double[]) APIEngine.RunMethod(this, "getSparseMatrixVal", 0, mName);
		}
		public int[] getSparseMatrixCol(string mName) {
			return (int[]) APIEngine.RunMethod(this, "getSparseMatrixCol", 0, mName);
		}
		public int[] getSparseMatrixRow(string mName) {
			return (int[]) APIEngine.RunMethod(this, "getSparseMatrixRow", 0, mName);
		}
		public double[] getVector(string mName) {
			return (double[]) APIEngine.RunMethod(this, "getVector", 0, mName);
		}
		public double[] getSparseMatrixValImag(string mName) {
			return (double[]) APIEngine.RunMethod(this, "getSparseMatrixValImag", 0, mName);
		}
		public double[] getVectorImag(string mName) {
			return (double[]) APIEngine.RunMethod(this, "getVectorImag", 0, mName);
		}
		public double[] getSparseMatrixValBlock(string mName, int start, int stop) {
			// Block readers send mName, then start and then stop as int pairs; swapping start and
			// stop at a call site swaps what the remote side receives.
			return (double[]) APIEngine.RunMethod(this, "getSparseMatrixValBlock", 0, mName, 5, start, 5, stop);
		}
		public int[] getSparseMatrixColBlock(string mName, int start, int stop) {
			return (int[]) APIEngine.RunMethod(this, "getSparseMatrixColBlock", 0, mName, 5, start, 5, stop);
		}
		public int[] getSparseMatrixRowBlock(string mName, int start, int stop) {
			return (int[]) APIEngine.RunMethod(this, "getSparseMatrixRowBlock", 0, mName, 5, start, 5, stop);
		}
		public double[] getVectorBlock(string mName, int start, int stop) {
			return (double[]) APIEngine.RunMethod(this, "getVectorBlock", 0, mName, 5, start, 5, stop);
		}
		public double[] getSparseMatrixValImagBlock(string mName, int start, int stop) {
			return (double[]) APIEngine.RunMethod(this, "getSparseMatrixValImagBlock", 0, mName, 5, start, 5, stop);
		}
		public double[] getVectorImagBlock(string mName, int start, int stop) {
			return (double[]) APIEngine.RunMethod(this, "getVectorImagBlock", 0, mName, 5, start, 5, stop);
		}
		public XmeshInfo xmeshInfo() {
			// Without a meshCase nothing follows the name; the overload below adds it as a string
			// pair.
			return (XmeshInfo) APIEngine.RunMethod(this, "xmeshInfo");
		}
		public XmeshInfo xmeshInfo(string meshCase) {
			return (XmeshInfo) APIEngine.RunMethod(this, "xmeshInfo", 0, meshCase);
		}
		public SolverFeature clearXmesh() {
			// Casts the result to SolverFeature, so callers can continue with calls on the
			// returned object.
			return (SolverFeature) APIEngine.RunMethod(this, "clearXmesh");
		}
		public void createSparseMatrix(string mName, int M, int N, int Nnz, bool isReal) {
			// The sizes go as three int pairs in the order M, N, Nnz, followed by isReal as a
			// bool.
			APIEngine.RunMethod(this, "createSparseMatrix", 0, mName, 5, M, 5, N, 5, Nnz, 3, isReal);
		}
		public void createVector(string mName, int M, bool isReal) {
			APIEngine.RunMethod(this, "createVector", 0, mName, 5, M, 3, isReal);
		}
		public void addSparseMatrixVal(string mName, int[] row, int[] col, double[] val) {
			// row, col and val go as three separate arrays with codes 6, 6 and 13. This wrapper
			// does not compare their lengths.
			APIEngine.RunMethod(this, "addSparseMatrixVal", 0, mName, 6, row, 6, col, 13, val);
		}
		public void addSparseMatrixValImag(string mName, int[] row, int[] col, double[] val) {
			APIEngine.RunMethod(this, "addSparseMatrixValImag", 0, mName, 6, row, 6, col, 13, val);
		}
		public void setVector(string mName, double[] val) {
			APIEngine.RunMethod(this, "setVector", 0, mName, 13, val);
		}
		public void setVectorImag(string mName, double[] val) {
			APIEngine.RunMethod(this, "setVectorImag", 0, mName, 13, val);
		}
		public void setVectorBlock(string mName, double[] val, int start) {
			// Unlike the Get...Block readers, start comes after val here, not straight after
			// mName.
			APIEngine.RunMethod(this, "setVectorBlock", 0, mName, 13, val, 5, start);
		}
		public void setVectorImagBlock(string mName, double[] val, int start) {
			APIEngine.RunMethod(this, "setVectorImagBlock", 0, mName, 13, val, 5, start);
		}
		public SolverFeature create(string tag, string oper) {
			// The second string is named oper here and type in SolverFeatureListImpl.create, but
			// both send it as a plain string pair after tag.
			return (SolverFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
	}
}
