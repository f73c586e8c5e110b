/*
 * Lists the three results that ILockDialogView and ILockSelector carry in LockDialogResult: open
 * read-only, reset the lock, or cancel.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public enum LockResponse
    {
        OpenReadOnly,
        ResetLock,
        Cancel
    }
}
