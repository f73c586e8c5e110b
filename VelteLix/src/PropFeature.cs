/*
 * Declares typed property storage keyed by name. set is overloaded for bool, double, int and
 * string scalars, arrays and matrices, setEntry writes keyed entries, setIndex writes single
 * positions, and matching getters read values back. Every setter returns a PropFeature, so further
 * calls can follow on the result.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The interface for all objects that are represented in the Model Builder as sections that can recieve properties or features. 
	public interface PropFeature : SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
	{
		 PropFeature set(string name, bool value);
		 PropFeature set(string name, bool[] value);
		 PropFeature set(string name, bool[][] value);
		 PropFeature set(string name, double value);
		 PropFeature set(string name, double[] value);
		 PropFeature set(string name, double[][] value);
		 PropFeature set(string name, int value);
		 PropFeature set(string name, int[] value);
		 PropFeature set(string name, int[][] value);
		 PropFeature set(string name, string value);
		 PropFeature set(string name, string[] value);
		 PropFeature set(string name, string[][] value);
		 /// <summary>
		 /// setEntry writes under a string key inside the named property. getEntryKeys lists those
		 /// keys, and getEntryKeyIndex gives the position of one key.
		 /// </summary>
		 PropFeature setEntry(string name, string key, string value);
		 PropFeature setEntry(string name, string key, double value);
		 PropFeature setEntry(string name, string key, int value);
		 PropFeature setEntry(string name, string key, bool value);
		 /// <summary>
		 /// setIndex takes the value before the index. bool, double, int and string values also
		 /// have a two-index form, while array values have only a one-index form.
		 /// </summary>
		 PropFeature setIndex(string name, string value, int index);
		 PropFeature setIndex(string name, string value, int firstIndex, int secondIndex);
		 PropFeature setIndex(string name, string[] value, int index);
		 PropFeature setIndex(string name, double value, int index);
		 PropFeature setIndex(string name, double value, int firstIndex, int secondIndex);
		 PropFeature setIndex(string name, double[] value, int index);
		 PropFeature setIndex(string name, int value, int index);
		 PropFeature setIndex(string name, int value, int firstIndex, int secondIndex);
		 PropFeature setIndex(string name, int[] value, int index);
		 PropFeature setIndex(string name, bool value, int index);
		 PropFeature setIndex(string name, bool value, int firstIndex, int secondIndex);
		 PropFeature setIndex(string name, bool[] value, int index);
		 int getEntryKeyIndex(string name, string key);
		 string[] getEntryKeys(string name);
		 int[] getIntArray(string name);
		 int[][] getIntMatrix(string name);
		 bool getBoolean(string name);
		 bool[] getBooleanArray(string name);
		 bool[][] getBooleanMatrix(string name);
		 double getDouble(string name);
		 string getString(string name);
		 /// <summary>
		 /// getString reads either a whole value, one index, a pair of indices or a keyed entry.
		 /// </summary>
		 string getString(string name, int index);
		 string getString(string name, int firstIndex, int secondIndex);
		 string getString(string name, string key);
		 double[] getDoubleArray(string name);
		 double[][] getDoubleMatrix(string name);
		 string[] getStringArray(string name);
		 string[][] getStringMatrix(string name);
		 int getInt(string name);
		 string getValueType(string name);
		 string getType();
		 string[] properties();
		 AbstractSelection selection(string name);
		 bool hasSelection();
		 bool hasProperty(string name);
		 PropFeature remove(string name, int index);
		 /// <summary>
		 /// move takes a first index, a last index and a new position, and remove takes one index.
		 /// Both act on the named property and return a PropFeature.
		 /// </summary>
		 PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
		 string[] getAllowedPropertyValues(string name);
	}
}
