/*
 * Builds a fixed, auto-sized dialog with a wrapped message label on top and an Ok button that
 * closes it with DialogResult.OK. When DisplayNotifyIcon is set before showing, a balloon tip
 * appears as the dialog is shown. Its tray icon is disposed when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.UI.Windows
{
    /// <summary>
    /// The add-in's message box: the message and an Ok button. With DisplayNotifyIcon set, a
    /// notification icon in the task bar also shows the notification text, or the message.
    /// </summary>
    public class ErrorDialog : Form
    {
        private readonly string message;
        private NotifyIcon notifyIcon;

        public bool DisplayNotifyIcon { get; set; }
        public string ExplicitNotificationText { get; set; }

        public ErrorDialog(string message, ILocalization localization)
        {
            this.message = message;
            Text = "RENNETOR";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // A null localization leaves the button text as plain Ok.
            var ok = new Button { Text = localization != null ? localization.Localize("Ok") : "Ok", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // A maximum size of 400 by 0 wraps the text at 400 pixels while letting the label grow
            // in height.
            Controls.Add(new Label { Text = message, AutoSize = true, MaximumSize = new Size(400, 0), Padding = new Padding(10), Dock = DockStyle.Top });
            Controls.Add(ok);
            // AcceptButton lets Enter close the dialog as Ok.
            AcceptButton = ok;
        }

        protected override void OnShown(EventArgs e)
        {
            if (DisplayNotifyIcon)
            {
                notifyIcon = new NotifyIcon { Icon = SystemIcons.Information, Visible = true, Text = "RENNETOR" };
                // The balloon asks for 5000 ms and is titled with the form's caption. A null
                // notification text falls back to the message.
                notifyIcon.ShowBalloonTip(5000, Text, ExplicitNotificationText ?? message, ToolTipIcon.Info);
            }
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            notifyIcon?.Dispose();
            base.OnFormClosed(e);
        }
    }
}
