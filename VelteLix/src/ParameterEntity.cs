/*
 * Declares typed property access by name. Getters cover strings, string arrays and matrices,
 * double arrays and matrices, and a boolean. Setters are overloaded for scalars, arrays and
 * matrices, and further queries give value types, allowed values and property names. Every set and
 * setIndex overload returns a ParameterEntity, so further calls can follow on the result.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// Interface for all classes in PropertyPackage and Features Packages
	public interface ParameterEntity : SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer, ParameterContainer
	{
		 string getString(string name);
		 string[] getStringArray(string name);
		 string[][] getDblStringArray(string name);
		 string[][] getStringMatrix(string name);
		 double[] getDoubleArray(string name);
		 double[][] getDoubleMatrix(string name);
		 ParameterEntity set(string name, string value);
		 ParameterEntity set(string name, double value);
		 ParameterEntity set(string name, int value);
		 ParameterEntity set(string name, string[] value);
		 ParameterEntity set(string name, double[] value);
		 ParameterEntity set(string name, int[] value);
		 ParameterEntity set(string name, string[][] value);
		 ParameterEntity set(string name, double[][] value);
		 ParameterEntity set(string name, int[][] value);
		 /// <summary>
		 /// The pos overloads of set target one position, and the pos1, pos2 overloads a matrix
		 /// cell. set takes the position before the value, while setIndex takes the value before
		 /// the index.
		 /// </summary>
		 ParameterEntity set(string name, int pos, string value);
		 ParameterEntity set(string name, int pos, double value);
		 ParameterEntity set(string name, int pos, int value);
		 ParameterEntity set(string name, int pos, string[] value);
		 ParameterEntity set(string name, int pos, double[] value);
		 ParameterEntity set(string name, int pos, int[] value);
		 ParameterEntity set(string name, int pos1, int pos2, string value);
		 ParameterEntity set(string name, int pos1, int pos2, double value);
		 ParameterEntity set(string name, int pos1, int pos2, int value);
		 /// <summary>
		 /// setIndex accepts string, double, int and bool values. Only string, double and int have
		 /// a two-index form, and array values take a single index.
		 /// </summary>
		 ParameterEntity setIndex(string name, string value, int index);
		 ParameterEntity setIndex(string name, string value, int firstIndex, int secondIndex);
		 ParameterEntity setIndex(string name, string[] value, int index);
		 ParameterEntity setIndex(string name, double value, int index);
		 ParameterEntity setIndex(string name, double value, int firstIndex, int secondIndex);
		 ParameterEntity setIndex(string name, double[] value, int index);
		 ParameterEntity setIndex(string name, int value, int index);
		 ParameterEntity setIndex(string name, int value, int firstIndex, int secondIndex);
		 ParameterEntity setIndex(string name, int[] value, int index);
		 string getValueType(string name);
		 bool hasProperty(string name);
		 string[] properties();
		 string[] getAllowedPropertyValues(string name);
		 ParameterEntity set(string name, bool value);
		 ParameterEntity setIndex(string name, bool value, int index);
		 bool getBoolean(string name);
		 /// <summary>
		 /// This overload takes a string named extraSel and returns a LocalSelection, next to the
		 /// no-argument selection inherited from SelectionEntity.
		 /// </summary>
		 LocalSelection selection(string extraSel);
	}
}
