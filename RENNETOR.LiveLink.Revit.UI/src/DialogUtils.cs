/*
 * Shows error and info messages as modal ErrorDialog windows, parented to the host application's
 * main window when its handle could be obtained. Each public Show method first localizes its text
 * through the optional Localization property. It then builds an ErrorDialog and hands it to
 * ShowAndActivate. ShowAndActivate sets the notification options, hooks the Shown event to bring
 * the dialog to the front, and blocks in ShowDialog until the user closes it. The owner is fixed
 * in the constructor, but SetRevitWindowForOwner can replace it later.
 */
namespace RENNETOR.LiveLink.Revit.UI
{
    using System;
    using System.Windows.Forms;
    using RENNETOR.LiveLink.Revit.Interfaces;
    using RENNETOR.LiveLink.Revit.UI.Windows;

    public class DialogUtils : IDialogUtils
    {
        public IWin32Window RevitWindow { get; private set; }

        public IViewUtils ViewUtils { get; set; }

        public DialogUtils(IViewUtils viewUtils)
        {
            this.ViewUtils = viewUtils;

            // Any failure while getting the handle is swallowed, including a null viewUtils.
            // RevitWindow then stays null, so every dialog opens without an owner.
            try
            {
                this.SetRevitWindowForOwner(this.ViewUtils.GetRevitWindowHandle());
            }
            catch (Exception)
            {
            }
        }

        public void SetRevitWindowForOwner(IntPtr handle)
        {
            this.RevitWindow = new OwnerWindow(handle);
        }

        public void ShowAndActivate(ErrorDialog errorDialog, bool showErrorNotification, string notificationText = null)
        {
            errorDialog.DisplayNotifyIcon = showErrorNotification;

            // When notificationText is null, the dialog keeps whatever ExplicitNotificationText it
            // already has.
            if (notificationText != null)
            {
                errorDialog.ExplicitNotificationText = notificationText;
            }

            // Activating the dialog in its Shown handler brings it above other windows once it is
            // visible. Each call adds another handler, so a dialog passed in twice is activated
            // twice.
            errorDialog.Shown += this.errorDialog_Shown;

            // With an owner, the dialog stays above the host window. ShowDialog blocks until the
            // dialog closes, and the return keeps it from being shown a second time without an
            // owner.
            if (this.RevitWindow != null)
            {
                errorDialog.ShowDialog(this.RevitWindow);
                return;
            }

            errorDialog.ShowDialog();
        }

        private void errorDialog_Shown(object sender, EventArgs e)
        {
            var dialog = sender as ErrorDialog;
            if (dialog != null)
            {
                dialog.Activate();
            }
        }

        public void ShowErrorDialog(string errorMessage, bool displayNotifyIcon)
        {
            // Passes null explicitly, so ShowAndActivate leaves the dialog's notification text
            // unchanged.
            this.ShowErrorDialog(errorMessage, displayNotifyIcon, null);
        }

        public void ShowInfoDialog(string title, string message, bool displayNotifyIcon = false, string notificationText = null)
        {
            // Info titles and messages go through Localize, while error texts go through
            // LocalizeError.
            if (this.Localization != null)
            {
                title = this.Localization.Localize(title);
                message = this.Localization.Localize(message);
            }

            var errorDialog = new ErrorDialog(message, this.Localization);
            errorDialog.Text = title;

            this.ShowAndActivate(errorDialog, displayNotifyIcon, notificationText);
        }

        public void ShowErrorDialog(string errorMessage, bool displayNotifyIcon = false, string notificationText = null)
        {
            if (this.Localization != null)
            {
                errorMessage = this.Localization.LocalizeError(errorMessage);
            }

            var errorDialog = new ErrorDialog(errorMessage, this.Localization);

            this.ShowAndActivate(errorDialog, displayNotifyIcon, notificationText);
        }

        /// <summary>
        /// Null unless assigned; when it is null, every dialog shows its text exactly as passed.
        /// </summary>
        public ILocalization Localization { get; set; }

        public void ShowErrorDialog(string errorMessage, string additionalMessage, bool displayNotifyIcon = false, string notificationText = null)
        {
            if (this.Localization != null)
            {
                errorMessage = this.Localization.LocalizeError(errorMessage);
                additionalMessage = this.Localization.Localize(additionalMessage);
            }

            // The parts are joined only after each one has been localized as its own key. For
            // example, "A" and "B" become "A", a line break, then "B".
            var message = string.Format("{0}{1}{2}", errorMessage, Environment.NewLine, additionalMessage);
            var errorDialog = new ErrorDialog(message, this.Localization);

            this.ShowAndActivate(errorDialog, displayNotifyIcon, notificationText);

        }

        public void ShowInfoDialog(string title, string message, string additionalMessage, bool displayNotifyIcon = false, string notificationText = null)
        {
            if (this.Localization != null)
            {
                title = this.Localization.Localize(title);
                message = this.Localization.Localize(message);
                additionalMessage = this.Localization.Localize(additionalMessage);
            }

            var text = string.Format("{0}{1}{2}", message, Environment.NewLine, additionalMessage);
            var errorDialog = new ErrorDialog(text, this.Localization);
            // Only the info dialogs set the window title; error dialogs keep ErrorDialog's default
            // caption.
            errorDialog.Text = title;

            this.ShowAndActivate(errorDialog, displayNotifyIcon, notificationText);
        }

        /// <summary>
        /// Wraps a raw window handle so WinForms can use a window it did not create as a dialog
        /// owner.
        /// </summary>
        public class OwnerWindow : IWin32Window
        {
            private readonly IntPtr handle;

            public OwnerWindow(IntPtr handle)
            {
                this.handle = handle;
            }

            public IntPtr Handle
            {
                get { return this.handle; }
            }
        }
    }
}
