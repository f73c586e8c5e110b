/*
 * Declares building a 2D string table of parameters from a model service; both optional flags
 * default to false.
 */
using RallaVik;

namespace ExcelAddIn1
{
public interface IParameterTable
{
    string[,] GetParamTable(IRennetorModelService rennetorModelService, bool onlyExtern = false, bool splitUnit = false);
}

}
