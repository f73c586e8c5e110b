/*
 * Marks files as in use across processes through companion ".lock" files. AcquireLock writes the
 * user name into the lock file and keeps a stream open on it with a shared byte-range lock.
 * GetLockType learns the lock state by probing the same file with an exclusive lock. Held streams
 * sit in a static dictionary keyed by lock-file path, so a repeat lock call on a held path returns
 * true at once. ReleaseLock and DeleteLockFiles close those streams and delete the files.
 */
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace Rennetor.LiveLink.Excel.Core
{
    public class FileLockManager
    {
        // Set of read only files
        private static HashSet<string> readonlyfiles = new HashSet<string>();

        // Dictionary of files kept locked with open streams.
        private static Dictionary<string, FileStream> locked = new Dictionary<string, FileStream>();

        /// <summary>
        /// Opens the existing lock file with FileShare.ReadWrite and asks for a lock that fails at
        /// once rather than waiting, exclusive or shared as requested. On success the stream is
        /// kept in the dictionary, since closing it would drop the lock; on refusal the stream is
        /// disposed. A path already held returns true without touching the file, and any exception
        /// gives false.
        /// </summary>
        internal static bool TryLock(string lockfilename, bool exclusive)
        {
            if (locked.ContainsKey(lockfilename))
            {
                return true;
            }
            var exclusiveLock = exclusive ? NativeMethods.LockFlags.LOCKFILE_FAIL_IMMEDIATELY | NativeMethods.LockFlags.LOCKFILE_EXCLUSIVE_LOCK : NativeMethods.LockFlags.LOCKFILE_FAIL_IMMEDIATELY;
            // The range starts at offset lockLow, 0, and is lockHigh, 0xffffffff bytes, long;
            // below, lockLowInt and lockHighInt take the low and high halves of that length,
            // 0xffffffff and 0.
            var lockLow = (ulong)0;
            var lockHigh = (ulong)((long)0xffffffff);
            bool fSuccess = false;
            try
            {
                FileStream filestream = new FileStream(lockfilename, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                var ovlp = new System.Threading.NativeOverlapped();
                ovlp.OffsetLow = unchecked((Int32)(lockLow));
                ovlp.OffsetHigh = unchecked((Int32)(lockLow >> 32));
                ovlp.EventHandle = IntPtr.Zero;
                uint lockLowInt = (uint)(lockHigh);
                uint lockHighInt = (uint)(lockHigh >> 32);
                fSuccess = NativeMethods.LockFileEx(
                    filestream.SafeFileHandle,
                    (uint)exclusiveLock,
                    0,
                    lockLowInt,
                    lockHighInt,
                    ref ovlp);
                if (fSuccess)
                {
                    locked.Add(lockfilename, filestream);
                }
                else
                {
                    filestream.Dispose();
                }
                return fSuccess;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Closing the stream ends its lock, but the lock file stays on disk. Returns false when
        /// nothing is held for the path or when closing throws.
        /// </summary>
        internal static bool Unlock(String lockfilename)
        {
                try
                {
                    if (locked.ContainsKey(lockfilename))
                    {
                        locked[lockfilename].Close();
                        locked[lockfilename].Dispose();
                        locked.Remove(lockfilename);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex.ToString());
                    return false;
                }
        }


        /// <summary>
        /// The lock file sits next to its target with ".lock" appended, e.g. "Book1.xlsx" gives
        /// "Book1.xlsx.lock".
        /// </summary>
        private static string GetLockFilename(string filename)
        {

                return filename + ".lock";
        }

        /// <summary>
        /// Returns NONE when there is no lock file and INTERNAL when this process holds it.
        /// Otherwise it probes with an exclusive lock. A probe that succeeds means no other process
        /// holds the file, so it is a leftover (SOFTLOCK), and the probe lock is released at once.
        /// A failed probe, including a file that cannot be opened, gives HARDLOCK.
        /// </summary>
        public static LockType GetLockType(string filename)
        {
                 String lockFilename = GetLockFilename(filename);
                 if (File.Exists(lockFilename))
                 {
                     if (locked.ContainsKey(lockFilename))
                     {
                         return LockType.INTERNAL;
                     }
                     if (TryLock(lockFilename, true))
                     {
                         Unlock(lockFilename);
                         return LockType.SOFTLOCK;
                     }
                     else
                     {
                         return LockType.HARDLOCK;
                     }
                 }
                 else
                 {
                     return LockType.NONE;
                 }
        }

        /// <summary>
        /// Reads the first line as ASCII, which is the user name AcquireLock wrote. Any error gives
        /// an empty string, and an empty file gives null from ReadLine.
        /// </summary>
        internal static string GetLockingUser(string filename)
        {
                string lockFileName = GetLockFilename(filename);
                string user = "";
                try
                {
                    using (StreamReader reader = new StreamReader(new FileStream(lockFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.ASCII))
                    {
                        user = reader.ReadLine();
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    user = "";
                }
                return user;       

        }

        internal static string GetLockingTime(string filename)
        {
                return File.GetCreationTime(GetLockFilename(filename)).ToString();
        }

        /// <summary>
        /// Overwrites the lock file with Environment.UserName, then takes a shared lock, so others
        /// can still read the name while their exclusive probe fails. If this process already holds
        /// the lock, it returns true without rewriting the name.
        /// </summary>
        internal static bool AcquireLock(string filename)
        {

                string lockFileName = GetLockFilename(filename);
                string userName = Environment.UserName;

                // We cannot aquire a new lock if we already have one
                if (locked.ContainsKey(lockFileName))
                {
                    return true;
                }

                try
                {
                    String[] lines = { userName };
                    File.WriteAllLines(lockFileName, lines);
                    bool result = TryLock(lockFileName, false);
                    return result;
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.ToString());
                    return false;
                }
        }

        /// <summary>
        /// Returns true even when nothing was held, since File.Delete ignores a missing file; it
        /// returns false only when a step throws.
        /// </summary>
        internal static bool ReleaseLock(string filename)
        {
                String lockFilename = GetLockFilename(filename);
                try
                {
                    Unlock(lockFilename);
                    File.Delete(lockFilename);
                    locked.Remove(filename);
                    return true;
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.ToString());
                    return false;
                }
        }


        internal static void AddReadOnlyFile(string filename)
        {
                readonlyfiles.Add(filename);
        }

        internal static void RemoveReadOnlyFile(string filename)
        {
                readonlyfiles.Remove(filename);
        }

        /// <summary>
        /// Matches only the exact, case-sensitive string given to AddReadOnlyFile.
        /// </summary>
        internal static bool IsReadOnly(string filename)
        {
                bool result = readonlyfiles.Contains(filename);
                return result;
        }

        /// <summary>
        /// An error on one entry is logged and the loop goes on to the rest.
        /// </summary>
        internal static void DeleteLockFiles()
        {
            foreach (var item in locked)
            {
                Debug.WriteLine(item.Key);
                try
                {
                    item.Value.Close();
                    item.Value.Dispose();
                    File.Delete(item.Key);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }

            }
        }
 
    }
}
