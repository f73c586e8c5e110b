/*
 * Asks for a password with a masked text box and OK and Cancel buttons. After the dialog is shown
 * modally, the caller reads Password when the result is OK.
 */
using System.Windows.Forms;

namespace Rennetor.ComAddIn.AddIn.Forms
{
    /// <summary>
    /// Asks for the password of a protected model file.
    /// </summary>
    public class EnterPasswordDialog : Form
    {
        private readonly TextBox passwordBox = new TextBox { Name = "passwordBox", UseSystemPasswordChar = true, Dock = DockStyle.Top };

        public string Password { get { return passwordBox.Text; } }

        public EnterPasswordDialog()
        {
            Name = "EnterPasswordDialog";
            Text = "Password".Localize();
            var ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Name = "cancelButton", Text = "Cancel".Localize(), DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // WinForms docks controls in reverse collection order, so the label ends up above the
            // password box and Cancel ends up below OK.
            Controls.AddRange(new Control[] { passwordBox, new Label { Text = "Enter_password".Localize(), Dock = DockStyle.Top }, ok, cancel });
            // Enter acts as OK and Esc as Cancel, and each button's DialogResult closes a modal
            // dialog.
            AcceptButton = ok;
            CancelButton = cancel;
            Height = 150;
        }
    }
}
