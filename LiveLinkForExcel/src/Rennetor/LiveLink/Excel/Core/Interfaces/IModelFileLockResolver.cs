/*
 * ResolveLock returns void, so through this interface its outcome shows only in the read-only
 * flags FileLocked, LockCancelled and ReadOnly.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IModelFileLockResolver
    {
        bool FileLocked { get; }

        bool LockCancelled { get; }

        bool ReadOnly { get; }

        void ResolveLock(string filename);
    }
}
