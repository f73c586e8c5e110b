using System.Linq;
using System.Windows.Forms;

namespace Rennetor.LiveLink.ApplicationsLaunching.Interfaces
{
    /// <summary>
    /// Service to create dialogs/windows for Rennetor Client Browser
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Create a RENNETOR error dialog with only a message.
        /// </summary>
        /// <param name="message">The message to show</param>
        void CreateRennetorErrorDialog(string message);
        
        /// <summary>
        /// Create a RENNETOR error dialog with a title and message.
        /// </summary>
        /// <param name="title">The title of the dialog window</param>
        /// <param name="message">The message</param>
        void CreateRennetorErrorDialog(string title, string message);
        
        /// <summary>
        /// Owner window to use for creating dialogs with this dialog service.
        /// Before RENNETOR Client Browser is initialized there will be no owner window so this can be null initially.
        /// To indicate that no owner should be used when creating dialogs, the null can be propagated forwards
        /// </summary>
        IWin32Window DialogOwner { get; set; }

        /// <summary>
        /// Create a dialog that asks the user to install a RENNETOR Client and navigate to a RENNETOR server
        /// </summary>
        /// <param name="message">The error message to show at the top of the dialog</param>
        void CreateRennetorServerErrorDialog(string message);

        /// <summary>
        /// Create a dialog that asks the user to install a RENNETOR Client and navigate to a RENNETOR server
        /// </summary>
        /// <param name="title">The title of the window</param>
        /// <param name="message">The error message to show at the top of the dialog</param>
        void CreateRennetorServerErrorDialog(string title, string message);
        
        /// <summary>
        /// Create a dialog that asks the user to install a RENNETOR Client and navigate to a RENNETOR server
        /// </summary>
        /// <param name="title">The title of the window</param>
        /// <param name="message">The error message to show at the top of the dialog</param>
        /// <param name="linkText">Text containing from the message</param>
        /// <param name="linkUrl">URL the message url</param>
        void CreateRennetorServerErrorDialog(string title, string message, string linkText, string linkUrl);

        /// <summary>
        /// Show the run application dialog to either open the model in the browser or with RENNETOR Client
        /// </summary>
        /// <param name="localization">Witch localization to localize values with</param>
        string ShowRunApplicationsDialog(ILocalization localization);
        
        /// <summary>
        /// Show the run application dialog to either open the model in the browser or with RENNETOR Client
        /// </summary>
        /// <param name="localization">Witch localization to localize values with</param>
        /// <param name="dialogOwner">Owner window of the dialog</param>
        string ShowRunApplicationsDialog(ILocalization localization, IWin32Window dialogOwner);
    }
}
