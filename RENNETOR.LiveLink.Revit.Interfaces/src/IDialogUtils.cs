/*
 * Shows error and info dialogs, with or without an additional message, passing a notify-icon flag
 * and explicit notification text, and carries an ILocalization.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IDialogUtils
    {
        ILocalization Localization { get; set; }
        void ShowErrorDialog(string errorMessage, bool displayNotifyIcon, string explicitNotificationText);
        void ShowErrorDialog(string errorMessage, string additionalMessage, bool displayNotifyIcon, string explicitNotificationText);
        void ShowInfoDialog(string title, string message, string additionalMessage, bool displayNotifyIcon, string explicitNotificationText);
        void ShowInfoDialog(string title, string message, bool displayNotifyIcon, string explicitNotificationText = null);
    }
}
