/*
 * Declares mapping a given file name to the model file name to use.
 */
using Util;

namespace ExcelAddIn1
{
	public interface IModelFileSelector
	{
		string GetModelFilename(string filename);
	}
}
