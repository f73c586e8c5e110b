/*
 * Lists three answers to a lock: open read-only, reset the lock, or cancel.
 */
namespace ExcelAddIn1
{
    public enum LockResponse
    {
        OpenReadOnly,
        ResetLock,
        Cancel
    }
}
