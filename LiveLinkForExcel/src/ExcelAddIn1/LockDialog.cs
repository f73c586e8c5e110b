/*
 * Shows a lock prompt whose three buttons each store a LockResponse in LockDialogResult, notify
 * the controller and close the form. The controller receives this form as its ILockDialogView and
 * the command passed in. The view properties map its strings and images onto the designer's label,
 * buttons, picture box and title.
 */
namespace ExcelAddIn1
{
    using System;
    using System.Windows.Forms;

    public partial class LockDialog : Form, ILockDialogView
    {
        private readonly LockDialogController _Controller;

        public LockDialog(ICommand command)
        {
            // Rejecting a null command happens before any controls are built.
            if (command == null) { throw new ArgumentNullException("command"); }
            InitializeComponent();
            // The controller is created last so the view it receives already has its controls.
            _Controller = new LockDialogController(this, command);
        }

        private void btnOpenReadOnly_Click(object sender, EventArgs e)
        {
            // The result is stored before the controller call and Close, so both the controller
            // and code reading LockDialogResult after the form closes see this choice.
            LockDialogResult = LockResponse.OpenReadOnly;
            if (_Controller != null)
            {
                _Controller.OnReadOnlyButtonClick();
            }
            Close();
        }

        private void btnResetOpen_Click(object sender, EventArgs e)
        {
            LockDialogResult = LockResponse.ResetLock;
            if (_Controller != null)
            {
                _Controller.OnResetOpenButtonClick();
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            LockDialogResult = LockResponse.Cancel;
            if (_Controller != null)
            {
                _Controller.OnCancelButtonClick();
            }
            Close();
        }

        #region ILockDialogView implementation
        /// <summary>
        /// User, Time and LockType are plain stored values that nothing in this form reads.
        /// </summary>
        public string User { get; set; }
        public string Time { get; set; }
        public System.Drawing.Icon FormIcon
        {
            get
            {
                return this.Icon;
            }
            set
            {
                // A null icon is ignored and the current icon stays, whereas the text setters
                // below turn null into an empty string.
                if (value != null) { this.Icon = value; }
            }
        }
        public System.Drawing.Image PictureBoxImage
        {
            get
            {
                return this.pboxIcon.Image;
            }
            set
            {
                if (value != null) { this.pboxIcon.Image = value; }
            }
        }
        public LockType LockType { get; set; }
        public string Title
        {
            get
            {
                return this.Text;
            }
            set
            {
                // Null becomes an empty string, so the getter never returns null.
                this.Text = value ?? string.Empty;
            }
        }
        public string MessageLabel
        {
            get
            {
                return this.labelMsg.Text;
            }
            set
            {
                this.labelMsg.Text = value ?? string.Empty;
            }
        }
        public string OpenReadOnlyButton
        {
            get
            {
                return this.btnOpenReadOnly.Text;
            }
            set
            {
                this.btnOpenReadOnly.Text = value ?? string.Empty;
            }
        }
        public string ResetOpenButton
        {
            get
            {
                return this.btnResetOpen.Text;
            }
            set
            {
                this.btnResetOpen.Text = value ?? string.Empty;
            }
        }
        public string CancelButtonText
        {
            get
            {
                return this.btnCancel.Text;
            }
            set
            {
                this.btnCancel.Text = value ?? string.Empty;
            }
        }
        /// <summary>
        /// Closing through the title bar runs no button handler, so this keeps whatever value it
        /// already had.
        /// </summary>
        public LockResponse LockDialogResult { get; set; }
        #endregion
    }
}
