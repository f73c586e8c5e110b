/*
 * Declares the settable state of a lock dialog. This covers the lock user, time and LockType
 * shown, the icon, image and button captions, and the LockResponse the dialog reports.
 */
using System.Drawing;
namespace ExcelAddIn1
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
