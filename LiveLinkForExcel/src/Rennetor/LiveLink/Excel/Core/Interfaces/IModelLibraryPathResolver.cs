/*
 * Declares a single bool check on a file name.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IModelLibraryPathResolver
    {
        bool CheckModelLibPath(string filename);
    }
}
