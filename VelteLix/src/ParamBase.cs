/*
 * Adds evaluation of a named expression, either as a double or, through evaluateComplex, as a
 * double array, optionally in a given unit. It also loads and saves files. Each file call takes
 * either a char delimiter or a sheet and range pair, and some overloads add a separateUnitColumns
 * flag.
 */
using Rennetor;
using RallaVik;
namespace VelteLix
{
	/// The interface for objects that designate and evaluate variable expressions, such as parameters section and variable section.
	public interface ParamBase : ExpressionBase, ModelEntity, PrimitiveModelEntity
	{
		 double evaluate(string name);
		 double[] evaluateComplex(string name);
		 double evaluate(string name, string unit);
		 double[] evaluateComplex(string name, string unit);
		 string evaluateUnit(string name);
		 void loadFile(string path);
		 void loadFile(string path, char delim);
		 void loadFile(string path, char delim, bool separateUnitColumns);
		 void loadFile(string path, string sheet, string range);
		 void loadFile(string path, string sheet, string range, bool separateUnitColumns);
		 void saveFile(string path);
		 void saveFile(string path, char delim);
		 void saveFile(string path, char delim, bool separateUnitColumns);
		 void saveFile(string path, string sheet, string range, bool includeHeaders, bool overwrite);
		 void saveFile(string path, string sheet, string range, bool includeHeaders, bool overwrite, bool separateUnitColumns);
	}
}
