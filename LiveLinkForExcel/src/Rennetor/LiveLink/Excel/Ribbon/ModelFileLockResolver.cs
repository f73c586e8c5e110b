/*
 * Decides how a model file will be opened from its lock state, asking the user through a lock
 * selector when another user holds the lock. `ResolveLock` reads the lock type and may acquire the
 * lock or register the file as read-only. It leaves its result in the `LockCancelled`, `ReadOnly`
 * and `FileLocked` flags, plus the `User` and `Time` of the lock holder, for the caller to read
 * afterwards. A lock type matching none of the three handled cases leaves all of these as the
 * previous call set them.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public class ModelFileLockResolver : IModelFileLockResolver
  {
    private readonly IFileLockResolver _FileLockResolver;
    private readonly ILocalisationResolver _Localisation;
    /// <summary>
    /// Replaced by a new selector each time a held lock is found. It is built from that lock's user
    /// and time.
    /// </summary>
    private ILockSelector _Selector;
    private readonly IRibbonServiceBuilder _Builder;
    
    public bool LockCancelled { get; private set; }
    public bool ReadOnly { get; private set; }
    public bool FileLocked { get; private set; }
    
    public ModelFileLockResolver(IRibbonServiceBuilder ribbonServiceBuilder, IFileLockResolver fileLockResolver)
    {
      if (ribbonServiceBuilder == null)
      {
        throw new ArgumentNullException("ribbonServiceBuilder");
      }
      if (fileLockResolver == null)
      {
        throw new ArgumentNullException("fileLockResolver");
      }
      this._FileLockResolver = fileLockResolver;
      this._Builder = ribbonServiceBuilder;
      _Localisation = _Builder.CreateLocalisationResolver();
      // Starts with every flag false, the same state a failed lock acquisition produces.
      SetNoLock();
    }


    public void ResolveLock(string filename)
    {
      LockType = _FileLockResolver.GetLockType(filename);

      switch (LockType)
      {
        case LockType.NONE:

            // The file is unlocked, so the lock is taken directly without asking the user. If
            // acquisition fails, the result is no lock rather than read-only or cancelled.
            bool result = _FileLockResolver.AcquireLock(filename);
            System.Diagnostics.Debug.WriteLineIf(!result, "Lock was not acquired");
            if (result)
            {
              SetReadWriteLock();
            }
            else
            {
              SetNoLock();
            }
          break;

        // A hard lock cannot be taken over. Any selector response other than `Cancel` opens the
        // file read-only.
        case LockType.HARDLOCK:

            User = _FileLockResolver.GetLockUser(filename);
            Time = _FileLockResolver.GetLockTime(filename);

            _Selector = _Builder.CreateLockSelector(User, Time);
            _Selector.Execute();

            if (_Selector.LockDialogResult == LockResponse.Cancel)
            {
              // cancel
              SetLockCancelled();
              // Returning here has the same effect as the break, since nothing follows the switch.
              return;
            }
            else
            {
              // Read Only
              _FileLockResolver.AddReadOnlyFile(filename);
              SetReadOnlyLock();
            }
          break;

        // A soft lock gives three outcomes: `Cancel` stops, `OpenReadOnly` opens read-only, and
        // any other response tries to take the lock.
        case LockType.SOFTLOCK:
            User = _FileLockResolver.GetLockUser(filename);
            Time = _FileLockResolver.GetLockTime(filename);

            _Selector = _Builder.CreateLockSelector(User, Time);
            _Selector.Execute();

            if (_Selector.LockDialogResult == LockResponse.Cancel)
            {
              SetLockCancelled();
              return;
            }

            if (_Selector.LockDialogResult == LockResponse.OpenReadOnly)
            {
              // Read Only
              _FileLockResolver.AddReadOnlyFile(filename);
              SetReadOnlyLock();
            }
            else
            {
              // Check if the user has not closed the model since we gave the dialog window
              bool success = _FileLockResolver.AcquireLock(filename);
              System.Diagnostics.Debug.WriteLineIf(!success, "Lock was not acquired");
              if (success)
              {
                SetReadWriteLock();
              }
              else
              {
                SetNoLock();
              }
            }
          break;


      }
    }

    /// <summary>
    /// Flag combinations (`LockCancelled`, `ReadOnly`, `FileLocked`): cancelled gives T,F,F;
    /// read-only gives F,T,T; read-write gives F,F,T; no lock gives F,F,F. The read-only case
    /// reports `FileLocked` true even though the lock belongs to another user.
    /// </summary>
    private void SetLockCancelled()
    {
      this.LockCancelled = true;
      this.ReadOnly = false;
      this.FileLocked = false;
    }
    private void SetReadOnlyLock()
    {
      LockCancelled = false;
      ReadOnly = true;
      FileLocked = true;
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

    #region File lock properties
    /// <summary>
    /// `User` and `Time` are assigned only for hard and soft locks. An unlocked file leaves the
    /// values from an earlier call.
    /// </summary>
    public string User { get; set; }

    public string Time { get; set; }

    public LockType LockType { get; set; }
    #endregion
  }
}
