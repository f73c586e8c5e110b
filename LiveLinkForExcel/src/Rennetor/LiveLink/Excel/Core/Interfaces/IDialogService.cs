/*
 * Declares a disposable dialog contract built on WinForms types. It covers error, warning and
 * message-box overloads, open, save, folder and overwrite dialogs, and read-only properties
 * exposing the dialog objects, a file name and a DialogResult.
 */
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IDialogService : System.IDisposable
    {
        void ShowErrorDialog(System.Exception ex, string messagePrefix);

        void ShowErrorDialog(System.Exception ex);

        void ShowErrorDialog(string message);

        void ShowMessageBox(string message, string caption);

        void ShowMessageBox(string message, string caption, MessageBoxButtons buttons);

        void ShowMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

        void ShowWarningDialog(string message);
        /// <summary>
        /// Most show methods return void, so a chosen file or button can be read through this
        /// interface only from FileName, MessageBoxDialogResult or the exposed dialog objects.
        /// </summary>
        string FileName { get; }

        OpenFileDialog OpenFileDialog { get; }

        SaveFileDialog SaveFileDialog { get; }

        FolderBrowserDialog FolderBrowserDialog { get; }

        DialogResult MessageBoxDialogResult { get; }

        void ShowOpenFileDialog(string title, string filter, string fileName);

        void ShowOpenFileDialog(string title, string filter);

        /// <summary>
        /// The default title belongs to the interface declaration. A call through an IDialogService
        /// reference that omits the title passes "RENNETOR", whatever default an implementing class
        /// declares.
        /// </summary>
        bool ShowOverWriteDialog(string title = "RENNETOR");

        void ShowSaveFileDialog(string title, string filter);

        DialogResult ShowSaveFileDialog();

        void ShowFolderBrowserDialog();
    }
}
