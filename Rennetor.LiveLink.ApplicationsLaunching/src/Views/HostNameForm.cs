/*
 * Dialog that collects a host and a port as plain text, with OK and Cancel buttons that close it
 * with DialogResult.OK or DialogResult.Cancel. The port box starts out holding
 * Settings.Default.Port.
 */
using System.Drawing;
using System.Windows.Forms;
using Rennetor.LiveLink.ApplicationsLaunching.Properties;

namespace Rennetor.LiveLink.ApplicationsLaunching.Views
{
	/// <summary>
	/// Asks for the host and port of the server that the browser shows.
	/// </summary>
	public class HostNameForm : Form
	{
		private Label hostLabel;
		private TextBox hostTextBox;
		private Label portLabel;
		private TextBox portTextBox;
		private Button okButton;
		private Button cancelButton;

		public HostNameForm()
		{
			InitializeComponent();
			// This must follow InitializeComponent, because the port text box exists only after
			// that call.
			Port = Settings.Default.Port;
		}

		private void InitializeComponent()
		{
			hostLabel = new Label();
			hostTextBox = new TextBox();
			portLabel = new Label();
			portTextBox = new TextBox();
			okButton = new Button();
			cancelButton = new Button();
			SuspendLayout();
			// 
			// hostLabel
			// 
			hostLabel.AutoSize = true;
			hostLabel.Location = new Point(12, 15);
			hostLabel.Name = "hostLabel";
			hostLabel.Text = "Host:";
			// 
			// hostTextBox
			// 
			hostTextBox.Location = new Point(55, 12);
			hostTextBox.Name = "hostTextBox";
			hostTextBox.Size = new Size(160, 20);
			hostTextBox.TabIndex = 0;
			// 
			// portLabel
			// 
			portLabel.AutoSize = true;
			portLabel.Location = new Point(12, 41);
			portLabel.Name = "portLabel";
			portLabel.Text = "Port:";
			// 
			// portTextBox
			// 
			portTextBox.Location = new Point(55, 38);
			portTextBox.Name = "portTextBox";
			portTextBox.Size = new Size(160, 20);
			portTextBox.TabIndex = 1;
			// 
			// okButton
			// 
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(59, 68);
			okButton.Name = "okButton";
			okButton.Size = new Size(75, 23);
			okButton.TabIndex = 2;
			okButton.Text = "OK";
			okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(140, 68);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 3;
			cancelButton.Text = "Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// HostNameForm
			// 
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(227, 103);
			Controls.Add(hostLabel);
			Controls.Add(hostTextBox);
			Controls.Add(portLabel);
			Controls.Add(portTextBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "HostNameForm";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Host";
			ResumeLayout(false);
			PerformLayout();
		}

		public string Host
		{
			get { return hostTextBox.Text; }
			set { hostTextBox.Text = value; }
		}

		public string Port
		{
			get { return portTextBox.Text; }
			set { portTextBox.Text = value; }
		}
	}
}
