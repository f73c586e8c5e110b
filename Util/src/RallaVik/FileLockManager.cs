/*
 * Coordinates per-file locking between processes through companion ".lock" files on Windows.
 * AcquireLock writes the current user name into the lock file and keeps it open under a shared
 * LockFileEx lock, storing the stream in a static dictionary keyed by a normalized path.
 * ReleaseLock and CleanUp close those streams and delete the files. GetLockType tests whether
 * another process holds the lock by trying an exclusive lock, while GetLockingUser and
 * GetLockingTime read the lock file's first line and its creation time. A separate static set
 * records read-only file names under the same key normalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;

namespace RallaVik
{
    public class FileLockManager
    {
        /// <summary>
        /// Normalized names of files marked read-only, kept apart from whether any lock is held.
        /// </summary>
        static HashSet<string> readOnlyFiles = new HashSet<string>();

        /// <summary>
        /// Maps a normalized lock-file name to the stream that holds this process's lock; the lock
        /// lasts only while that stream stays open.
        /// </summary>
        private static Dictionary<string, FileStream> locked
            = new Dictionary<string, FileStream>();
        private const UInt32 LOCKFILE_EXCLUSIVE_LOCK = 0x00000002;
        private const UInt32 LOCKFILE_FAIL_IMMEDIATELY = 0x00000001;

        [DllImport("kernel32.dll")]
        private static extern bool LockFileEx(SafeFileHandle handle, uint dwFlags, uint dwReserved,
           uint nNumberOfBytesToLockLow, uint nNumberOfBytesToLockHigh,
           [In] ref System.Threading.NativeOverlapped lpOverlapped);

        static FileStream CreateLock(string lockFileName, bool exclusive)
        {
            // Exclusive requests pass 0x3 and shared ones pass 0x1; both fail at once, instead of
            // waiting, when the range is already locked in a way that conflicts.
            var dwFlags = (uint)(exclusive ? LOCKFILE_EXCLUSIVE_LOCK | LOCKFILE_FAIL_IMMEDIATELY : LOCKFILE_FAIL_IMMEDIATELY);
            bool LockFileEx_ret = false;

            try
            {
                // FileMode.Open makes a missing lock file throw here; the catch below swallows
                // that and null is returned.
                var fs = new FileStream(lockFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);

                ulong StartAddress = 0;
                // Locks bytes 0 through 0xFFFFFFFF: the low word is 0xFFFFFFFF, the high word is
                // 0, and the start offset 0 comes from the overlapped structure.
                ulong BytesToLock = 0xFFFFFFFF;

                uint BytesToLockLow = (uint)BytesToLock;
                uint BytesToLockHigh = (uint)(BytesToLock >> 32);

                var overlapped = new System.Threading.NativeOverlapped
                {
                    InternalLow = IntPtr.Zero,
                    InternalHigh = IntPtr.Zero,
                    OffsetLow = (int)StartAddress,
                    OffsetHigh = (int)(StartAddress >> 32),
                    EventHandle = IntPtr.Zero
                };

                LockFileEx_ret = LockFileEx(fs.SafeFileHandle, dwFlags, 0, BytesToLockLow, BytesToLockHigh, ref overlapped);

                // On success the caller owns the returned stream and must close it to release the
                // lock.
                if (LockFileEx_ret)
                {
                    return fs;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /**
         * @remark aka unlock_file
         */
        static internal bool Unlock(string lockfilename)
        {
            try
            {
                var key = GetFileNameKey(lockfilename);
                // Returns false when this process holds no lock under that name; closing the
                // stored stream releases the lock before the entry is dropped.
                if (locked.ContainsKey(key))
                {
                    locked[key].Close();
                    locked.Remove(key);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        static string GetLockFilename(string filename)
        {
            var lockFilename = filename + ".lock";
            return lockFilename;
        }

        /**
         * 
         * @param filename
         * @return {LockType} 0 if no lock, 1 if softlock, 2 if hardlock
         */
        public static LockType/*aka int*/ GetLockType(string filename)
        {
            string lockFilename = GetLockFilename(filename);
            // Without a lock file the result is NONE.
            if (File.Exists(lockFilename))
            {
                if (locked.ContainsKey(GetFileNameKey(lockFilename)))
                {
                    // The lockfile is set only because this process has locked the file
                    // -> NONE
                    return LockType.NONE;
                }

                // If the exclusive test lock succeeds, no process holds the lock and the file is
                // only left over, so the test lock is closed at once and SOFTLOCK is returned; if
                // it fails, another holder exists and the result is HARDLOCK.
                FileStream fos = CreateLock(lockFilename, /*exclusive ->*/ true);
                if (fos != null)
                {
                    fos.Close();
                    return LockType.SOFTLOCK;
                }
                return LockType.HARDLOCK;
            }
            {
                return LockType.NONE;
            }
        }

        public static string GetLockingUser(string filename)
        {
            string lockFilename = GetLockFilename(filename);
            string string_ = "";
            try
            {
                // FileShare.ReadWrite lets the file be read while a holder keeps it open. Only the
                // first line is returned, which is the user name that AcquireLock writes, or the
                // empty string when opening or reading throws.
                using (var sr = new StreamReader(new FileStream(lockFilename,
                    FileMode.Open, FileAccess.Read, FileShare.ReadWrite), System.Text.Encoding.ASCII))
                {
                    string_ = sr.ReadLine();
                }

            }
            catch (Exception)
            {
            }
            return string_;
        }

        public static string GetLockingTime(string filename)
        {
            // The creation time is formatted with the current culture; any exception gives the
            // empty string.
            string timeString=null;
            try
            {
                // This reads the creation time of the lock file.
                timeString = File.GetCreationTime(GetLockFilename(filename)).ToString();
            }
            catch (Exception)
            {
                timeString = "";
            }
            return timeString;
        }

        public static bool AcquireLock(string filename)
        {
            var lockFilename = GetLockFilename(filename);
            var username = Environment.UserName;

            // do not lock the file twice
            if (locked.ContainsKey(GetFileNameKey(lockFilename)))
            {
                // A second call for a file this process already holds returns true without
                // rewriting the lock file.
                return true;
            }

            try
            {
                string[] myStringArr = { username };
                // The user name is written, replacing any earlier content, before the shared lock
                // is taken, so GetLockingUser in another process can report who holds the file.
                File.WriteAllLines(lockFilename, myStringArr);
                FileStream fos = CreateLock(lockFilename, /*exclusive ->*/ false);
                if (fos != null)
                {
                    locked.Add(GetFileNameKey(lockFilename), fos);
                }
                // True only when the lock was taken.
                return fos != null;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static bool ReleaseLock(string filename)
        {
            var lockFilename = GetLockFilename(filename);
            try
            {
                // Unlock runs first so this process's open stream is closed; while that stream is
                // open, the delete would fail with a sharing error.
                FileLockManager.Unlock(lockFilename);
                File.Delete(lockFilename);
                locked.Remove(GetFileNameKey(filename));
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static void AddReadOnlyFile(string filename)
        {
            readOnlyFiles.Add(GetFileNameKey(filename));
        }

        public static void RemoveReadOnlyFile(string filename)
        {
            readOnlyFiles.Remove(GetFileNameKey(filename));
        }

        public static Boolean IsReadOnly(string filename)
        {
            var ret = readOnlyFiles.Contains(GetFileNameKey(filename));

             return ret;
        }

        public static void CleanUp()
        {
            // Closes and deletes every lock file this process still holds; each failure is ignored
            // so the remaining entries are still processed.
            foreach (KeyValuePair<string,FileStream> kvp  in locked)
            {
                try
                {
                    kvp.Value.Close();
                    File.Delete(kvp.Value.Name);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Normalize the file name, so the same name is used regardless of
        /// relative paths or directory separator characters, by converting
        /// the full path to a file URI.
        /// </summary>
        /// <param name="fileName">File name to normalize.</param>
        /// <returns>Normalized file name.</returns>
        private static string GetFileNameKey(string fileName)
        {
            var ret = fileName;

            // An empty name maps to itself.
            if (fileName==""  )
            {
                return  "";
            }

            try
            {
                ret = Path.GetFullPath(fileName);
                ret = new Uri(ret).ToString();
            }
            catch (Exception)
            {
            }
            // If resolving the full path or building the URI throws, the name is used unchanged as
            // the key.
            return ret;
        }
    }
}
