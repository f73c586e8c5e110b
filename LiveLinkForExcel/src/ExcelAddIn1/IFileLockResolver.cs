/*
 * Declares lock handling by file name: checking whether saving is allowed, acquiring and releasing
 * locks, and reporting lock type, user and time.
 */
namespace ExcelAddIn1
{
    public interface IFileLockResolver
    {
        bool IsSaveable();
        bool AcquireLock(string filename);
        bool ReleaseLock(string filename);

        LockType GetLockType(string filename);    
        string GetLockUser(string filename);
        string GetLockTime(string filename);

        void AddReadOnlyFile(string filename);
        void DeleteLockedFiles();
    }
}
