/*
 * Declares a bool check of the model library path for a given file name.
 */
using Util;

namespace ExcelAddIn1
{
    public interface IPathResolver
    {
        bool CheckModelLibPath(string filename);

    }
}
