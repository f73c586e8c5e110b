/*
 * Shows a small progress window whose title, label, icon and bar value are set through
 * IProgressDialogView by a controller built in the constructor around this form and the server
 * service. The window's screen position is restored on load from the add-in settings, and on close
 * it is written back to them and the controller's events are deregistered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    public partial class ProgressDialog : Form, IProgressDialogView
    {
        private readonly Ribbon.IProgressDialogController _Controller;
        private readonly Ribbon.IExcelAddinSettings _Settings = new Ribbon.ExcelAddinSettings();

        public ProgressDialog(IRennetorServerService serverService)
        {
            if (serverService == null)
            { throw new ArgumentNullException("serverService"); }

            InitializeComponent();
            // InitializeComponent runs first so the label and bar exist before the controller is
            // handed this view.
            _Controller = new Ribbon.ProgressDialogController(this, serverService);
        }

        private void ProgressDialog_Load(object sender, EventArgs e)
        {
            Point location = _Settings.DialogLocation;
            // A stored point of (-1,-1) means there is nothing to restore, so the form keeps its
            // designer-set centering on the parent.
            if ((location.X == -1) && (location.Y == -1))
            { return; }

            if (!SystemInformation.VirtualScreen.Contains(location))
            { return; }

            Location = location;
        }

        private void ProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            _Settings.DialogLocation = Location;
            _Settings.Save();

            _Controller.DeregisterEvents();
        }

        #region IProgressDialogView Members

        public string Title
        {
            get { return this.Text; }
            set { this.Text = (string.IsNullOrWhiteSpace(value)) ? string.Empty : value; }
        }

        public Icon FormIcon
        {
            get { return this.Icon; }
            set
            {
                if (null != value)
                {
                    this.Icon = value;
                }
            }
        }

        public string LabelText
        {
            get { return this.label.Text; }
            set { this.label.Text = (string.IsNullOrWhiteSpace(value)) ? string.Empty : value; }
        }

        public int ProgressBarValue
        {
            get { return this.progressBar.Value; }
            // WinForms throws ArgumentOutOfRangeException for values outside Minimum..Maximum,
            // which the designer leaves at 0..100.
            set { this.progressBar.Value = value; }
        }
        #endregion
    }
}
