/*
 * Windows Forms dialog that implements the connect view: its properties map straight onto text
 * boxes, labels, check boxes and the port combo box, and callback properties let outside code
 * react to OK, port selection changes and port validation. The command passed to the constructor
 * is handed, on Load, to a new ModelConnectController together with the dialog itself. Control
 * leaves the dialog through these callbacks: OK clicks call OnOK, selection changes call
 * OnPortSelectionChanged, and a validated port box runs GetPortNumberFormatErrorMessage and shows
 * its result through an error provider. The designer layout starts with the port box disabled, one
 * port entry, the server set to localhost and remember password checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.ApplicationsLaunching.Interfaces;
using Rennetor.LiveLink.ApplicationsLaunching.Controllers;
using System.Drawing;
using Rennetor.LiveLink.ApplicationsLaunching.Properties;

namespace Rennetor.LiveLink.ApplicationsLaunching.Views
{
	/// <summary>
	/// Model Connect dialog.
	/// </summary>
	public class ConnectDialog : Form, IModelConnectView
	{
		private string _EncryptionLabel;
		/// <summary>
		/// Kept only so it can be passed to the controller on Load.
		/// </summary>
		private readonly ICommand _command;

		private IContainer components;
		private GroupBox serverGroupBox;
		private TextBox portTextBox;
		private ComboBox portComboBox;
		private Label portLabel;
		private TextBox serverTextBox;
		private Label serverLabel;
		private GroupBox userGroupBox;
		private TextBox passwordTextBox;
		private TextBox usernameTextBox;
		private Label passwordLabel;
		private Label usernameLabel;
		private Button cancelButton;
		private Button okButton;
		private ErrorProvider portNumberErrorProvider;
		private CheckBox rememberPasswordCheckBox;
		private CheckBox encryptionCheckBox;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="command">Command responsible for updating the settings.</param>
		public ConnectDialog(ICommand command)
		{
			// Every control must exist before any view property is read or set.
			InitializeComponent();
			_command = command;
		}

		private void ConnectDialog_Load(object sender, EventArgs e)
		{
			Icon = Icon.FromHandle(Resources.rennetor_server.GetHicon());
			// The controller instance is not stored; it is created with this view and the command
			// once the form loads, after InitializeComponent has built every control.
			new ModelConnectController(this, _command);
		}

		private void portComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (OnPortSelectionChanged != null)
			{
				// The as cast turns a non-string item into null.
				var value = portComboBox.SelectedItem as string;
				OnPortSelectionChanged(value);
			}
		}

		private void portTextBox_Validated(object sender, EventArgs e)
		{
			// An empty message clears the error icon, and any other text shows it next to the port
			// box.
			var error = GetPortNumberFormatErrorMessage(PortNumber);
			portNumberErrorProvider.SetError(portTextBox, error);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The OK button also has DialogResult OK, so a modal dialog closes after this handler
			// even when OnOK is unset.
			if (OnOK != null)
			{
				OnOK();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout that wires the Load, combo selection, port validation and OK
		/// click handlers; the Accept and Cancel buttons map Enter and Escape to OK and Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			serverGroupBox = new GroupBox();
			encryptionCheckBox = new CheckBox();
			portTextBox = new TextBox();
			portComboBox = new ComboBox();
			portLabel = new Label();
			serverTextBox = new TextBox();
			serverLabel = new Label();
			userGroupBox = new GroupBox();
			rememberPasswordCheckBox = new CheckBox();
			passwordTextBox = new TextBox();
			usernameTextBox = new TextBox();
			passwordLabel = new Label();
			usernameLabel = new Label();
			cancelButton = new Button();
			okButton = new Button();
			portNumberErrorProvider = new ErrorProvider(components);
			serverGroupBox.SuspendLayout();
			userGroupBox.SuspendLayout();
			((ISupportInitialize)portNumberErrorProvider).BeginInit();
			SuspendLayout();
			// 
			// serverGroupBox
			// 
			serverGroupBox.Controls.Add(encryptionCheckBox);
			serverGroupBox.Controls.Add(portTextBox);
			serverGroupBox.Controls.Add(portComboBox);
			serverGroupBox.Controls.Add(portLabel);
			serverGroupBox.Controls.Add(serverTextBox);
			serverGroupBox.Controls.Add(serverLabel);
			serverGroupBox.Location = new Point(12, 12);
			serverGroupBox.Name = "serverGroupBox";
			serverGroupBox.Size = new Size(200, 125);
			serverGroupBox.TabIndex = 0;
			serverGroupBox.TabStop = false;
			serverGroupBox.Text = "Server";
			// 
			// encryptionCheckBox
			// 
			encryptionCheckBox.AutoSize = true;
			encryptionCheckBox.Location = new Point(11, 102);
			encryptionCheckBox.Name = "encryptionCheckBox";
			encryptionCheckBox.Size = new Size(76, 17);
			encryptionCheckBox.TabIndex = 5;
			encryptionCheckBox.Text = "Encryption";
			encryptionCheckBox.UseVisualStyleBackColor = true;
			// 
			// portTextBox
			// 
			portTextBox.Enabled = false;
			portTextBox.Location = new Point(55, 76);
			portTextBox.Name = "portTextBox";
			portTextBox.Size = new Size(122, 20);
			portTextBox.TabIndex = 4;
			portTextBox.Validated += portTextBox_Validated;
			// 
			// portComboBox
			// 
			portComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			portComboBox.FormattingEnabled = true;
			portComboBox.Items.AddRange(new object[] { "Default" });
			portComboBox.Location = new Point(55, 49);
			portComboBox.Name = "portComboBox";
			portComboBox.Size = new Size(122, 21);
			portComboBox.TabIndex = 3;
			portComboBox.SelectedIndexChanged += portComboBox_SelectedIndexChanged;
			// 
			// portLabel
			// 
			portLabel.AutoSize = true;
			portLabel.Location = new Point(8, 49);
			portLabel.Name = "portLabel";
			portLabel.Size = new Size(29, 13);
			portLabel.TabIndex = 2;
			portLabel.Text = "Port:";
			// 
			// serverTextBox
			// 
			serverTextBox.Location = new Point(55, 20);
			serverTextBox.Name = "serverTextBox";
			serverTextBox.Size = new Size(122, 20);
			serverTextBox.TabIndex = 1;
			serverTextBox.Text = "localhost";
			// 
			// serverLabel
			// 
			serverLabel.AutoSize = true;
			serverLabel.Location = new Point(8, 23);
			serverLabel.Name = "serverLabel";
			serverLabel.Size = new Size(41, 13);
			serverLabel.TabIndex = 0;
			serverLabel.Text = "Server:";
			// 
			// userGroupBox
			// 
			userGroupBox.Controls.Add(rememberPasswordCheckBox);
			userGroupBox.Controls.Add(passwordTextBox);
			userGroupBox.Controls.Add(usernameTextBox);
			userGroupBox.Controls.Add(passwordLabel);
			userGroupBox.Controls.Add(usernameLabel);
			userGroupBox.Location = new Point(231, 13);
			userGroupBox.Name = "userGroupBox";
			userGroupBox.Size = new Size(212, 124);
			userGroupBox.TabIndex = 1;
			userGroupBox.TabStop = false;
			userGroupBox.Text = "User";
			// 
			// rememberPasswordCheckBox
			// 
			rememberPasswordCheckBox.AutoSize = true;
			rememberPasswordCheckBox.Checked = true;
			rememberPasswordCheckBox.CheckState = CheckState.Checked;
			rememberPasswordCheckBox.Location = new Point(16, 75);
			rememberPasswordCheckBox.Name = "rememberPasswordCheckBox";
			rememberPasswordCheckBox.Size = new Size(125, 17);
			rememberPasswordCheckBox.TabIndex = 4;
			rememberPasswordCheckBox.Text = "Remember password";
			rememberPasswordCheckBox.UseVisualStyleBackColor = true;
			// 
			// passwordTextBox
			// 
			passwordTextBox.Location = new Point(77, 49);
			passwordTextBox.Name = "passwordTextBox";
			passwordTextBox.PasswordChar = '*';
			passwordTextBox.Size = new Size(117, 20);
			passwordTextBox.TabIndex = 3;
			passwordTextBox.UseSystemPasswordChar = true;
			// 
			// usernameTextBox
			// 
			usernameTextBox.Location = new Point(77, 19);
			usernameTextBox.Name = "usernameTextBox";
			usernameTextBox.Size = new Size(117, 20);
			usernameTextBox.TabIndex = 2;
			// 
			// passwordLabel
			// 
			passwordLabel.AutoSize = true;
			passwordLabel.Location = new Point(13, 49);
			passwordLabel.Name = "passwordLabel";
			passwordLabel.Size = new Size(56, 13);
			passwordLabel.TabIndex = 1;
			passwordLabel.Text = "Password:";
			// 
			// usernameLabel
			// 
			usernameLabel.AutoSize = true;
			usernameLabel.Location = new Point(13, 22);
			usernameLabel.Name = "usernameLabel";
			usernameLabel.Size = new Size(58, 13);
			usernameLabel.TabIndex = 0;
			usernameLabel.Text = "Username:";
			// 
			// cancelButton
			// 
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(368, 143);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 2;
			cancelButton.Text = "Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(287, 143);
			okButton.Name = "okButton";
			okButton.Size = new Size(75, 23);
			okButton.TabIndex = 3;
			okButton.Text = "OK";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += okButton_Click;
			// 
			// portNumberErrorProvider
			// 
			portNumberErrorProvider.ContainerControl = this;
			// 
			// ConnectDialog
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new Size(455, 178);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			Controls.Add(userGroupBox);
			Controls.Add(serverGroupBox);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "ConnectDialog";
			SizeGripStyle = SizeGripStyle.Hide;
			Text = "Connect to Server";
			TopMost = true;
			Load += ConnectDialog_Load;
			serverGroupBox.ResumeLayout(false);
			serverGroupBox.PerformLayout();
			userGroupBox.ResumeLayout(false);
			userGroupBox.PerformLayout();
			((ISupportInitialize)portNumberErrorProvider).EndInit();
			ResumeLayout(false);
		}

		#region IModelConnectView Members

		/// <summary>
		/// Callback to be executed when the "OK" button is pressed.
		/// </summary>
		/// <remarks>
		/// This is setup by the ModelConnect command.
		/// </remarks>
		public Action OnOK { get; set; }

		/// <summary>
		/// Title of the dialog.
		/// </summary>
		public string TitleLabel
		{
			// The dialog title is the form's own Text.
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>
		/// Label for the server textbox.
		/// </summary>
		public string ServerLabel
		{
			get { return serverLabel.Text; }
			set { serverLabel.Text = value; }
		}

		/// <summary>
		/// Heading of the server group box.
		/// </summary>
		public string ServerGroupLabel
		{
			get { return serverGroupBox.Text; }
			set { serverGroupBox.Text = value; }
		}

		/// <summary>
		/// Server name or IP address.
		/// </summary>
		public string Server
		{
			get { return serverTextBox.Text; }
			set { serverTextBox.Text = value; }
		}

		/// <summary>
		/// Label of the Port drop-down list box.
		/// </summary>
		public string PortLabel
		{
			get { return portLabel.Text; }
			set { portLabel.Text = value; }
		}

		/// <summary>
		/// Check if the connection is encrypted.
		/// </summary>
		public bool Encryption { 
			get { return encryptionCheckBox.Checked; }
			set { encryptionCheckBox.Checked = value; }
		}

		/// <summary>
		/// Label for the encryption check box.
		/// </summary>
		public string EncryptionLabel
		{
			get { return encryptionCheckBox.Text; }
			set { encryptionCheckBox.Text = value; }
		}

		/// <summary>
		/// Label for the username textbox.
		/// </summary>
		public string UsernameLabel
		{
			get { return usernameLabel.Text; }
			set { usernameLabel.Text = value; }
		}

		/// <summary>
		/// Heading of the user group box.
		/// </summary>
		public string UserGroupLabel
		{
			get { return userGroupBox.Text; }
			set { userGroupBox.Text = value; }
		}

		/// <summary>
		/// Name of the user for establishing a remote connection.
		/// </summary>
		public string UserName
		{
			get { return usernameTextBox.Text; }
			set { usernameTextBox.Text = value; }
		}

		/// <summary>
		/// Label of the password textbox.
		/// </summary>
		public string PasswordLabel
		{
			get { return passwordLabel.Text; }
			set { passwordLabel.Text = value; }
		}

		/// <summary>
		/// Password for the user to establishing a remote connection.
		/// </summary>
		public string Password
		{
			get { return passwordTextBox.Text; }
			set { passwordTextBox.Text = value; }
		}

		/// <summary>
		/// Port number for connection by a browser.
		/// </summary>
		public string PortNumber
		{
			get { return portTextBox.Text; }
			// Raw text that is not parsed here; it is checked by GetPortNumberFormatErrorMessage
			// after the box validates on losing focus.
			set { portTextBox.Text = value; }
		}

		/// <summary>
		/// Indicates if remember password should be checked.
		/// </summary>
		public bool RememberPassword 
		{
			get { return rememberPasswordCheckBox.Checked; }
			set { rememberPasswordCheckBox.Checked = value; }
		}

		/// <summary>
		/// Selected port configuration changed callback.
		/// </summary>
		public Action<string> OnPortSelectionChanged { get; set; }

		/// <summary>
		/// Enables the editing of the port number.
		/// </summary>
		public bool PortNumberEnabled
		{
			get { return portTextBox.Enabled; }
			// The port box starts disabled in the designer, so it can be edited only after this is
			// set to true.
			set { portTextBox.Enabled = value; }
		}

		/// <summary>
		/// List of possible port number settings.
		/// </summary>
		public IEnumerable<string> PortNumberSettings
		{
			// Reads the combo items back as strings.
			get { return portComboBox.Items.Cast<string>(); }
			set
			{
				// Replaces every item, including the designer's Default entry; ToArray enumerates
				// the value once.
				portComboBox.Items.Clear();
				portComboBox.Items.AddRange(value.ToArray());
			}
		}

		/// <summary>
		/// Callback to return the error message for an invalid port number format.
		/// </summary>
		/// <remarks>
		/// The command will supply an empty string if the port number is valid.
		/// </remarks>
		public Func<string, string> GetPortNumberFormatErrorMessage { get; set; }

		/// <summary>
		/// The current selection of the port number setting.
		/// </summary>
		public string PortSetting
		{
			get { return portComboBox.SelectedItem.ToString(); }
			// When the selected index actually changes, SelectedIndexChanged fires and forwards
			// the new item to OnPortSelectionChanged.
			set { portComboBox.SelectedItem = value; }
		}

		#endregion
	}
}
