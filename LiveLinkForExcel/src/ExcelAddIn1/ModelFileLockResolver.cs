/*
 * Decides how a model file may be opened. It asks the file lock resolver for the lock type and,
 * for an existing lock, shows a lock dialog with the lock owner and time. ResolveLock then leaves
 * one of four flag states for callers: cancelled, read-only with the file registered as read-only,
 * read/write with the lock acquired, or no flags when acquiring fails. Each call overwrites the
 * flags, so they describe only the latest file.
 */
#define DEBUG
using System;
using System.Diagnostics;
using LLutil;

namespace ExcelAddIn1
{
    /// <summary>
    /// Manages a read/write lock on a rennetor model file.
    /// </summary>
    public class ModelFileLockResolver : IModelFileLockResolver
    {
        #region Private Fields

        private readonly IFileLockResolver _FileLockResolver;
        private readonly ILocalisationResolver _Localisation;
        /// <summary>
        /// The builder creates a new selector for each locked file; its dialog answer decides which
        /// branch is taken.
        /// </summary>
        private ILockSelector _Selector;
        private readonly ICommonServiceBuilder _Builder;

        #endregion

        #region Public Properties

        /// <summary>
        /// The private Set methods always assign the three flags together: cancelled alone,
        /// read-only plus locked, locked alone, or none of them.
        /// </summary>
        public bool LockCancelled { get; private set; }
        public bool ReadOnly { get; private set; }
        public bool FileLocked { get; private set; }

        #endregion

        #region Constructors

        public ModelFileLockResolver(IFileLockResolver fileLockResolver, ICommonServiceBuilder commonServiceBuilder)
        {
            if (fileLockResolver == null)
            {
                throw new ArgumentNullException("fileLockResolver");
            }
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }

            _FileLockResolver = fileLockResolver;
            _Builder = commonServiceBuilder;
            _Localisation = _Builder.CreateLocalisationResolver();
            // Starts in the no-lock state so the flags have defined values before ResolveLock is
            // first called.
            SetNoLock();

        }
        #endregion

        #region Public Methods

        public void ResolveLock(string filename)
        {
            // Stored so callers can see which kind of lock was found. A value that no case below
            // matches leaves the flags, User and Time from the previous call.
            this.LockType = this._FileLockResolver.GetLockType(filename);
            bool acquired = false;

            switch (this.LockType)
            {
                // For a hard lock, any answer other than Cancel opens the file read-only; write
                // access is not offered.
                case LockType.HARDLOCK:
                    this.User = this._FileLockResolver.GetLockUser(filename);
                    this.Time = this._FileLockResolver.GetLockTime(filename);
                    this._Selector = this._Builder.CreateLockSelector(this.User, this.Time);
                    this._Selector.Execute();
                    if (this._Selector.LockDialogResult == LockResponse.Cancel)
                    {
                        this.SetLockCancelled();
                    }
                    else
                    {
                        this._FileLockResolver.AddReadOnlyFile(filename);
                        this.SetReadOnlyLock();
                    }
                    break;

                // For a soft lock, Cancel aborts, No opens the file read-only, and any other
                // answer tries to take the lock for writing.
                case LockType.SOFTLOCK:
                    this.User = this._FileLockResolver.GetLockUser(filename);
                    this.Time = this._FileLockResolver.GetLockTime(filename);
                    this._Selector = this._Builder.CreateLockSelector(User, Time);
                    this._Selector.Execute();
                    if (this._Selector.LockDialogResult == LockResponse.Cancel)
                    {
                        this.SetLockCancelled();
                    }
                    else if (this._Selector.LockDialogResult == LockResponse.No)
                    {
                        this._FileLockResolver.AddReadOnlyFile(filename);
                        this.SetReadOnlyLock();
                    }
                    else
                    {
                        // If acquiring fails, the state falls back to no lock rather than
                        // read-only, and the debug line records the failure.
                        acquired = this._FileLockResolver.AcquireLock(filename);
                        Debug.WriteLineIf(!acquired, "Lock was not acquired");
                        if (acquired)
                        {
                            this.SetReadWriteLock();
                        }
                        else
                        {
                            this.SetNoLock();
                        }
                    }
                    break;

                case LockType.NONE:
                    // An unlocked file is locked for writing straight away, with no dialog. User
                    // and Time are not updated on this path.
                    acquired = this._FileLockResolver.AcquireLock(filename);
                    Debug.WriteLineIf(!acquired, "Lock was not acquired");
                    if (acquired)
                    {
                        this.SetReadWriteLock();
                    }
                    else
                    {
                        this.SetNoLock();
                    }
                    break;
            }
        }
        #endregion

        #region Private Methods

        private void SetLockCancelled()
        {
            this.LockCancelled = true;
            this.ReadOnly = false;
            this.FileLocked = false;
        }
        private void SetReadOnlyLock()
        {
            this.LockCancelled = false;
            this.ReadOnly = true;
            this.FileLocked = true;
        }
        private void SetReadWriteLock()
        {
            this.LockCancelled = false;
            this.ReadOnly = false;
            this.FileLocked = true;
        }
        private void SetNoLock()
        {
            this.LockCancelled = false;
            this.ReadOnly = false;
            this.FileLocked = false;
        }
        #endregion


        /// <summary>
        /// Lock owner and time as reported by the file lock resolver. They are refreshed only for
        /// hard and soft locks.
        /// </summary>
        public string User
        {
            get;
            set;
        }

        public string Time
        {
            get;
            set;
        }

        public LockType LockType
        {
            get;
            set;
        }
    }
}
