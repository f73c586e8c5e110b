/*
 * Declares reading a file name from a comment, plus a flag saying whether the model cell was
 * found.
 */
using Util;
namespace ExcelAddIn1
{
    public interface IFileNameCommentResolver
    {
        bool ModelCellFound { get; }
        string GetFilenameFromComment();
    }

}
