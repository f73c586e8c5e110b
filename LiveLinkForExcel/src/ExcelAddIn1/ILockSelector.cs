/*
 * Declares a lock command whose LockResponse result is read/write, the same member ILockDialogView
 * exposes.
 */
namespace ExcelAddIn1
{
    public interface ILockSelector : ICommand
    {
        LockResponse LockDialogResult { get; set; }
    }

}
