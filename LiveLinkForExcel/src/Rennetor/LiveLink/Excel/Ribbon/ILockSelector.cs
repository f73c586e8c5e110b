/*
 * Exposes the chosen LockResponse as a settable result on a command.
 */
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface ILockSelector : ICommand
    {
        LockResponse LockDialogResult { get; set; }
    }
}
