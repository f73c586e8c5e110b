/*
 * Implements IDialogService with WinForms dialogs. The public Create overloads forward to two
 * private methods that show a modal error dialog, each with its own icon; the server variant can
 * also turn part of the text into a link. When DialogOwner is set, error dialogs are shown modal
 * to that owner. The file picker offers .mph and .mphapp files and returns the chosen path, or an
 * empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rennetor.LiveLink.ApplicationsLaunching.Interfaces;
using Rennetor.LiveLink.ApplicationsLaunching.Properties;
using Rennetor.LiveLink.ApplicationsLaunching.Views;

namespace Rennetor.LiveLink.ApplicationsLaunching
{
    class DialogService : IDialogService
    {
        public IWin32Window DialogOwner { get; set; }

        public void CreateRennetorServerErrorDialog(string title, string message)
        {
            // The public overloads take the title first, but the private methods take the message
            // first, so the arguments are swapped here on purpose.
            ShowRennetorServerErrorDialog(message, title);
        }

        public void CreateRennetorServerErrorDialog(string title, string message, string linkText, string linkUrl)
        {
            ShowRennetorServerErrorDialog(message, title, linkText, linkUrl);
        }

        public void CreateRennetorServerErrorDialog(string message)
        {
            ShowRennetorServerErrorDialog(message);
        }

        public void CreateRennetorErrorDialog(string title, string message)
        {
            ShowRennetorErrorDialog(message, title);
        }

        public void CreateRennetorErrorDialog(string message)
        {
            ShowRennetorErrorDialog(message);
        }

        /// <summary>
        /// The title defaults to "Error". When a link text is given without a URL, the text itself
        /// serves as the URL.
        /// </summary>
        private void ShowRennetorServerErrorDialog(string message, string title = "Error", string linkText = null, string linkUrl = null)
        {
            var cssDialog = new ErrorDialog();
            cssDialog.Text = title;
            cssDialog.Message = message;
            if (linkText != null)
            {
                if (String.IsNullOrEmpty(linkUrl))
                {
                    linkUrl = linkText;
                }
                cssDialog.MarkTextAsLink(linkText, linkUrl);
            }

            // The icon handle is made from a bitmap resource on each call.
            cssDialog.Icon = Icon.FromHandle(Resources.rennetor_server.GetHicon());
            if (DialogOwner != null)
                cssDialog.ShowDialog(DialogOwner);
            else
                cssDialog.ShowDialog();
        }

        private void ShowRennetorErrorDialog(string message, string title = "Error")
        {
            var cssDialog = new ErrorDialog();
            cssDialog.Text = title;
            cssDialog.Message = message;
            cssDialog.Icon = Icon.FromHandle(Resources.rennetor_medium.GetHicon());
            if (DialogOwner != null)
                cssDialog.ShowDialog(DialogOwner);
            else
                cssDialog.ShowDialog();
        }

        public string ShowRunApplicationsDialog(ILocalization localization, IWin32Window dialogOwner)
        {
            return CreateAndShowApplicationsDialog(localization, dialogOwner);
        }

        public string ShowRunApplicationsDialog(ILocalization localization)
        {
            return CreateAndShowApplicationsDialog(localization);
        }

        /// <summary>
        /// Uses only the dialogOwner argument; the DialogOwner property plays no part in this
        /// dialog.
        /// </summary>
        private string CreateAndShowApplicationsDialog(ILocalization localization, IWin32Window dialogOwner = null)
        {
            string result = String.Empty;
            var openFileDialog = new OpenFileDialog
            {
                Multiselect = false,
                Filter = string.Format("{0} (*.mph;*.mphapp)|*.mph;*.mphapp", localization.LocalizeAndCapitalize("RENNETOR_Application")),
                Title = localization.LocalizeAndCapitalize("Run_application")
            };

            DialogResult dialogResult;
            // Hooked to the current foreground window before the picker opens, so that it can set
            // the application icon on the picker once it sees a window with the same title. The
            // flag starts false to arm it.
            var listner = new MessageListner();
            listner.DialogTitle = openFileDialog.Title;
            listner.IsOpenFileDialogCalled = false;

            if (dialogOwner != null)
            {
                dialogResult = openFileDialog.ShowDialog(dialogOwner);
            }
            else
            {
                dialogResult = openFileDialog.ShowDialog();
            }

            if (dialogResult == DialogResult.OK)
            {
                result = openFileDialog.FileName;
            }
            // Detaches the listener after the picker closes, so it stops receiving the owner
            // window's messages.
            listner.ReleaseHandle();
            listner = null;
            return result;
        }
    }
}
