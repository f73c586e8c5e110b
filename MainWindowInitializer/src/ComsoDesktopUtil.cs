/*
 * Exposes FileLockManager's lock queries through a MarshalByRefObject, so callers in another
 * application domain or remoting context reach this object by reference. Each method passes the
 * file name on unchanged.
 */
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using RallaVik;
using System;

namespace MainWindowInitializer
{
    [Serializable]
    internal class ComsoDesktopUtil : MarshalByRefObject, IIxteTiaUtil
    {
        /// <summary>
        /// Returning null gives the object an infinite remoting lease, so its proxy does not expire
        /// while idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        public String GetLockingUser(String fileName)
        {
            return FileLockManager.GetLockingUser(fileName);
        }

        public String GetLockingTime(String filename)
        {
            return FileLockManager.GetLockingTime(filename);
        }

        public bool ReleaseLock(String filename)
        {
            return FileLockManager.ReleaseLock(filename);
        }

        public void AddReadOnlyFile(String filename)
        {
            FileLockManager.AddReadOnlyFile(filename);
        }

        public String GetLockType(String filename)
        {
            // Returns the lock type's ToString text rather than the value itself.
            return FileLockManager.GetLockType(filename).ToString();
        }

        public bool IsReadOnly(String filename)
        {
            return FileLockManager.IsReadOnly(filename);
        }
    }
}
