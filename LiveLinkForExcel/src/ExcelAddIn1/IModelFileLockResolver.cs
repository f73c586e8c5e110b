/*
 * Declares resolving a file's lock by name, with read-only flags for locked, cancelled and
 * read-only.
 */
using RallaVik;

namespace ExcelAddIn1
{
    public interface IModelFileLockResolver
    {
        bool FileLocked  { get; }
        bool LockCancelled { get; }
        bool ReadOnly { get; }
        void ResolveLock(string filename);
 
    }
}
