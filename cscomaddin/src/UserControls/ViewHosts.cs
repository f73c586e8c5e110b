using System.Windows.Forms;

namespace Rennetor.ComAddIn.AddIn.UserControls
{
    /// <summary>
    /// The CAD host's place for the desktop's log view.
    /// </summary>
    public class LogControl : UserControl
    {
        public LogControl()
        {
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>
    /// The CAD host's place for the desktop's progress view, with the cancel button of the
    /// operation in progress.
    /// </summary>
    public class ProgressContainer : UserControl
    {
        private readonly ToolTip toolTip = new ToolTip();

        public Button OperationalCancelButton { get; private set; }

        /// <summary>Where the desktop's progress view goes.</summary>
        public Panel ViewHost { get; private set; }

        public ProgressContainer()
        {
            Dock = DockStyle.Fill;
            ViewHost = new Panel { Dock = DockStyle.Fill };
            OperationalCancelButton = new Button { Name = "cancelButton", Text = "Cancel".Localize(), Dock = DockStyle.Right, Visible = false };
            OperationalCancelButton.Click += (sender, e) => { if (CsCommands.CancelProgress != null) CsCommands.CancelProgress(); };
            Controls.Add(ViewHost);
            Controls.Add(OperationalCancelButton);
        }

        public void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip)
        {
            OperationalCancelButton.Visible = visible;
            OperationalCancelButton.Enabled = enabled;
            toolTip.SetToolTip(OperationalCancelButton, cancelTooltip);
            toolTip.SetToolTip(ViewHost, progressTooltip);
        }
    }
}
