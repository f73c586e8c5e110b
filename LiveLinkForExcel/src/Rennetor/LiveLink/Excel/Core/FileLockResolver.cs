/*
 * Wraps the static FileLockManager behind IFileLockResolver so callers can use an instance. Each
 * method forwards to the manager, and some also log their result to the debug output.
 */
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Diagnostics;

namespace Rennetor.LiveLink.Excel.Core
{
    public class FileLockResolver : IFileLockResolver
    {

        public FileLockResolver()
        {
        }

        /// <summary>
        /// A file counts as saveable only when it has no lock file (NONE) or when this process
        /// holds the lock (INTERNAL); SOFTLOCK and HARDLOCK both block saving.
        /// </summary>
        public bool IsSaveable(string filePath)
        {
            LockType locktype = FileLockManager.GetLockType(filePath);
            Debug.WriteLine(string.Format("locktype: {0}", locktype));
            return locktype != LockType.HARDLOCK && locktype != LockType.SOFTLOCK;
        }

        public bool AcquireLock(string filename)
        {
            bool ok = FileLockManager.AcquireLock(filename);
            Debug.WriteLine("lock ok: {0}", ok);
            return ok;
        }

        public bool ReleaseLock(string filename)
        {
            bool ok = FileLockManager.ReleaseLock(filename);
            Debug.WriteLine("release lock ok: {0}", ok);
            return ok;
        }

        public LockType GetLockType(string filename)
        {
            return FileLockManager.GetLockType(filename);
        }

        public string GetLockUser(string filename)
        {
            return FileLockManager.GetLockingUser(filename);
        }

        public string GetLockTime(string filename)
        {
            return FileLockManager.GetLockingTime(filename);
        }

        public void AddReadOnlyFile(string filename)
        {
            FileLockManager.AddReadOnlyFile(filename);
        }

        /// <summary>
        /// Acts on every lock this process holds, not on one file.
        /// </summary>
        public void DeleteLockedFiles()
        {
            FileLockManager.DeleteLockFiles();
        }
    }

}
