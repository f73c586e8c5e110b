/*
 * Adds parameter evaluation and file import and export to ExpressionBaseImpl by forwarding each
 * call to APIEngine.RunMethod. evaluate unboxes a double, evaluateComplex casts to double[] and
 * evaluateUnit casts to string. Each loadFile and saveFile overload takes either the
 * delimited-text form, with a char delimiter under code 21, or the sheet-and-range form.
 */
namespace VelteLix
{
	using VelteLix.Engine;
	using VelteLix.ApplicationPkg;
	using VelteLix.PhysicsPkg;

	public class ParamBaseImpl : ExpressionBaseImpl, ParamBase
	{
		internal ParamBaseImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {}
		public double evaluate(string name)
		{
			// Unboxing with (double) throws if the engine returns a null or any boxed type other
			// than double.
			return (double) APIEngine.RunMethod(this, "evaluate", 0, name);
		}
		public double[] evaluateComplex(string name)
		{
			return (double[]) APIEngine.RunMethod(this, "evaluateComplex", 0, name);
		}
		public double evaluate(string name, string unit)
		{
			// Sends the unit as a second string, coded 0, after the name.
			return (double) APIEngine.RunMethod(this, "evaluate", 0, name, 0, unit);
		}
		public double[] evaluateComplex(string name, string unit)
		{
			return (double[]) APIEngine.RunMethod(this, "evaluateComplex", 0, name, 0, unit);
		}
		public string evaluateUnit(string name)
		{
			return (string) APIEngine.RunMethod(this, "evaluateUnit", 0, name);
		}
		public void loadFile(string path)
		{
			APIEngine.RunMethod(this, "loadFile", 0, path);
		}
		public void loadFile(string path, char delim)
		{
			APIEngine.RunMethod(this, "loadFile", 0, path, 21, delim);
		}
		public void loadFile(string path, char delim, bool separateUnitColumns)
		{
			APIEngine.RunMethod(this, "loadFile", 0, path, 21, delim, 3, separateUnitColumns);
		}
		public void loadFile(string path, string sheet, string range)
		{
			APIEngine.RunMethod(this, "loadFile", 0, path, 0, sheet, 0, range);
		}
		public void loadFile(string path, string sheet, string range, bool separateUnitColumns)
		{
			APIEngine.RunMethod(this, "loadFile", 0, path, 0, sheet, 0, range, 3, separateUnitColumns);
		}
		public void saveFile(string path)
		{
			APIEngine.RunMethod(this, "saveFile", 0, path);
		}
		public void saveFile(string path, char delim)
		{
			APIEngine.RunMethod(this, "saveFile", 0, path, 21, delim);
		}
		public void saveFile(string path, char delim, bool separateUnitColumns)
		{
			APIEngine.RunMethod(this, "saveFile", 0, path, 21, delim, 3, separateUnitColumns);
		}
		/// <summary>
		/// In the sheet form, saving always takes the includeHeaders and overwrite flags, both
		/// under code 3, whereas the loadFile sheet form has no such flags.
		/// </summary>
		public void saveFile(string path, string sheet, string range, bool includeHeaders, bool overwrite)
		{
			APIEngine.RunMethod(this, "saveFile", 0, path, 0, sheet, 0, range, 3, includeHeaders, 3, overwrite);
		}
		public void saveFile(string path, string sheet, string range, bool includeHeaders, bool overwrite, bool separateUnitColumns)
		{
			APIEngine.RunMethod(this, "saveFile", 0, path, 0, sheet, 0, range, 3, includeHeaders, 3, overwrite, 3, separateUnitColumns);
		}
	}
}
