/*
 * Declares lock handling keyed by file name: a saveability check, bool acquire and release calls,
 * and lock type, user and time queries. The time comes back as a string. It also declares a
 * read-only registration call and a parameterless DeleteLockedFiles.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IFileLockResolver
    {
        bool IsSaveable(string filename);

        bool AcquireLock(string filename);

        bool ReleaseLock(string filename);

        LockType GetLockType(string filename);

        string GetLockUser(string filename);

        string GetLockTime(string filename);

        void AddReadOnlyFile(string filename);

        void DeleteLockedFiles();
    }
}
