/*
 * Declares one parameterless call returning a file name string, beside a read-only ModelCellFound
 * flag.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IFileNameCommentResolver
    {
        string GetFilenameFromComment();

        bool ModelCellFound { get; }
    }
}
