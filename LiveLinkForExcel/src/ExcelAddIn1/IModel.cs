/*
 * Declares saving a model, either without a file name or to a given file name.
 */
using RallaVik;

namespace ExcelAddIn1
{
public interface IModel
{
	void Save();
	void Save(string filename);
}
}
