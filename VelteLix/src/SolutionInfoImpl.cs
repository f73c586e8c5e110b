/*
 * Gives typed access to a remote solution-info object. Each method makes a single
 * APIEngine.RunMethod call on this instance, passing its own method name and its arguments, and
 * casts the result to its declared return type. The class has no fields of its own. Its
 * constructor hands ModelID, ObjectID and ObjectLocation to ModelEntityImpl. Each argument goes in
 * declared order and follows an integer code. In every file here the same code goes with the same
 * parameter type: 0 for string, 3 for bool, 5 for int, 6 for int[], 7 for int[][], 12 for double
 * and 13 for double[]. A new method should reuse the code its type already has.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of SolutionInfo: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class SolutionInfoImpl : ModelEntityImpl, SolutionInfo
	{
		/// <summary>
		/// Internal, so only this assembly can create the proxy; the three identifiers pass through
		/// unchanged.
		/// </summary>
		internal SolutionInfoImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public int getMaxLevels() {
			// Unboxing to int throws NullReferenceException when RunMethod returns null and
			// InvalidCastException when it returns another boxed type; it never falls back to 0.
			return (int) APIEngine.RunMethod(this, "getMaxLevels");
		}
		public string[] getPNamesOuter() {
			// A reference cast lets a null result through as null, unlike the int and bool
			// methods, which throw on null.
			return (string[]) APIEngine.RunMethod(this, "getPNamesOuter");
		}
		public bool isStructured() {
			return (bool) APIEngine.RunMethod(this, "isStructured");
		}
		public string[] getPUnitsOuter() {
			return (string[]) APIEngine.RunMethod(this, "getPUnitsOuter");
		}
		public int getLevels() {
			return (int) APIEngine.RunMethod(this, "getLevels");
		}
		public string[] getLevelNames() {
			return (string[]) APIEngine.RunMethod(this, "getLevelNames");
		}
		public string[] getSplitLevelNames() {
			return (string[]) APIEngine.RunMethod(this, "getSplitLevelNames");
		}
		public string[] getSplitLevelDescriptions() {
			return (string[]) APIEngine.RunMethod(this, "getSplitLevelDescriptions");
		}
		public string getName(int level) {
			return (string) APIEngine.RunMethod(this, "getName", 5, level);
		}
		public string[] getSplitName(int level) {
			return (string[]) APIEngine.RunMethod(this, "getSplitName", 5, level);
		}
		public string[] getSolDescriptions(int level, int[] levels, bool paramInclusion, bool indexInclusion) {
			// Four arguments as code and value pairs: level with 5, levels with 6, then the two
			// flags with 3 each.
			return (string[]) APIEngine.RunMethod(this, "getSolDescriptions", 5, level, 6, levels, 3, paramInclusion, 3, indexInclusion);
		}
		public int[] getIndices(int level, int[] levels) {
			return (int[]) APIEngine.RunMethod(this, "getIndices", 5, level, 6, levels);
		}
		public int[] getSolnum(int outersolnum, bool strict) {
			return (int[]) APIEngine.RunMethod(this, "getSolnum", 5, outersolnum, 3, strict);
		}
		public int[] getOuterSolnum() {
			return (int[]) APIEngine.RunMethod(this, "getOuterSolnum");
		}
		public double[][] getVals(int level, int[] levels) {
			return (double[][]) APIEngine.RunMethod(this, "getVals", 5, level, 6, levels);
		}
		public double[][] getValsImag(int level, int[] levels) {
			return (double[][]) APIEngine.RunMethod(this, "getValsImag", 5, level, 6, levels);
		}
		public int[][] mapToSolnum(int[][] levelSetting, bool expandInput) {
			// The jagged levelSetting array is the only argument here sent with code 7.
			return (int[][]) APIEngine.RunMethod(this, "mapToSolnum", 7, levelSetting, 3, expandInput);
		}
		public int[][] mapToLevel(int[] outersolnum, int[] innersolnum, bool compressedOutput) {
			return (int[][]) APIEngine.RunMethod(this, "mapToLevel", 6, outersolnum, 6, innersolnum, 3, compressedOutput);
		}
		public int[] getISol(int outersolnum, int innersolnum) {
			return (int[]) APIEngine.RunMethod(this, "getISol", 5, outersolnum, 5, innersolnum);
		}
		/// <summary>
		/// Shares the remote name getISol with the overload above. RunMethod can only tell them
		/// apart by what follows the first int: code 12 and a double here, code 5 and an int there.
		/// This overload's result is unboxed to int rather than cast to int[].
		/// </summary>
		public int getISol(int outersolnum, double t) {
			return (int) APIEngine.RunMethod(this, "getISol", 5, outersolnum, 12, t);
		}
		public int getMaxInner(int[] outersolnum) {
			return (int) APIEngine.RunMethod(this, "getMaxInner", 6, outersolnum);
		}
		public bool isValid() {
			return (bool) APIEngine.RunMethod(this, "isValid");
		}
		public string getLevelDescription(int level) {
			return (string) APIEngine.RunMethod(this, "getLevelDescription", 5, level);
		}
		public string getSol(int outersolnum) {
			return (string) APIEngine.RunMethod(this, "getSol", 5, outersolnum);
		}
		public string[] getSplitLevelUnits() {
			return (string[]) APIEngine.RunMethod(this, "getSplitLevelUnits");
		}
		public bool isValid(bool checkNative) {
			// Same remote name as isValid() above, with one extra bool pair; the no-argument form
			// sends nothing after the name.
			return (bool) APIEngine.RunMethod(this, "isValid", 3, checkNative);
		}
		public int[][] mapToLevel(int[] outersolnum, int[] innersolnum, bool compressedOutput, bool checkNative) {
			// Sends the three arguments of the shorter mapToLevel, in the same order, plus
			// checkNative as a final bool pair.
			return (int[][]) APIEngine.RunMethod(this, "mapToLevel", 6, outersolnum, 6, innersolnum, 3, compressedOutput, 3, checkNative);
		}
		public string[] getSplitUnit(int level) {
			return (string[]) APIEngine.RunMethod(this, "getSplitUnit", 5, level);
		}
		public string getUnit(string name) {
			// Takes a string name, not an int level like getName and getSplitUnit, so it sends
			// code 0.
			return (string) APIEngine.RunMethod(this, "getUnit", 0, name);
		}
		public int[] getIndicies(int level, int[] levels) {
			// Sends "getIndicies", which is separate from the "getIndices" call above even though
			// the arguments are identical. Renaming either string changes which remote method
			// runs.
			return (int[]) APIEngine.RunMethod(this, "getIndicies", 5, level, 6, levels);
		}
	}
}
