/*
 * Declares read access to a solution organized in levels: level counts, names, split names, units
 * and descriptions, outer parameter names and units, and per-level values. Mapping methods convert
 * between level settings, outersolnum and innersolnum pairs, and solution numbers.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	public interface SolutionInfo : ModelEntity, PrimitiveModelEntity
	{
		 int getMaxLevels();
		 string[] getPNamesOuter();
		 bool isStructured();
		 string[] getPUnitsOuter();
		 int getLevels();
		 string[] getLevelNames();
		 string[] getSplitLevelNames();
		 string[] getSplitLevelDescriptions();
		 string getName(int level);
		 string[] getSplitName(int level);
		 string[] getSolDescriptions(int level, int[] levels, bool paramInclusion, bool indexInclusion);
		 int[] getIndices(int level, int[] levels);
		 int[] getSolnum(int outersolnum, bool strict);
		 int[] getOuterSolnum();
		 double[][] getVals(int level, int[] levels);
		 double[][] getValsImag(int level, int[] levels);
		 int[][] mapToSolnum(int[][] levelSetting, bool expandInput);
		 int[][] mapToLevel(int[] outersolnum, int[] innersolnum, bool compressedOutput);
		 int[] getISol(int outersolnum, int innersolnum);
		 /// <summary>
		 /// getISol has two forms. One maps an outersolnum and innersolnum pair to an int array,
		 /// and the other picks one int from an outersolnum and a double t.
		 /// </summary>
		 int getISol(int outersolnum, double t);
		 int getMaxInner(int[] outersolnum);
		 bool isValid();
		 string getLevelDescription(int level);
		 string getSol(int outersolnum);
		 string[] getSplitLevelUnits();
		 bool isValid(bool checkNative);
		 int[][] mapToLevel(int[] outersolnum, int[] innersolnum, bool compressedOutput, bool checkNative);
		 string[] getSplitUnit(int level);
		 string getUnit(string name);
		 int[] getIndicies(int level, int[] levels);
	}
}
