/*
 * Carries a lock prompt's User and Time strings, LockType, captions and images, and holds the
 * chosen LockResponse in LockDialogResult. The three button captions line up with the three
 * LockResponse values.
 */
using System.Drawing;

using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface ILockDialogView
    {
        string User { get; set; }
        string Time { get; set; }
        Icon FormIcon { get; set; }
        Image PictureBoxImage { get; set; }
        LockType LockType { get; set; }
        string Title { get; set; }
        string MessageLabel { get; set; }
        string OpenReadOnlyButton { get; set; }
        string ResetOpenButton { get; set; }
        string CancelButtonText { get; set; }
        LockResponse LockDialogResult { get; set; }
    }
}
