/*
 * A Windows Forms connection dialog that exposes its controls through IModelConnectView so a
 * controller can fill and read them. Most properties forward straight to a control's Text, Checked
 * or Enabled value. On Load the dialog sets its icon and creates a ModelConnectController, which
 * fills the fields and wires the delegate properties back into the dialog. After that, control
 * events are routed into those delegates: a combobox selection goes to OnPortSelectionChanged,
 * leaving the port box goes to GetPortNumberFormatErrorMessage and its result to the error
 * provider, and OK goes to OnOK.
 */
namespace ExcelAddIn1.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Ribbon;
    using Rennetor.LiveLink.Excel.Ribbon.Properties;

    using ExcelAddIn1.Controllers;

    /// <summary>
    /// Dialog for connecting to a RENNETOR server.
    /// </summary>
    public partial class ConnectDialog : Form, IModelConnectView
    {
        /// <summary>
        /// Held only until Load passes it to the controller.
        /// </summary>
        private readonly ICommand _command;

        /// <summary>
        /// Becomes true once Load has finished binding the default values.
        /// </summary>
        private bool _defaultValuesSet;

        /// <summary>
        /// The OK button sets no DialogResult, so clicking it closes the form only if this delegate
        /// does so.
        /// </summary>
        public Action OnOK { get; set; }

        /// <summary>
        /// Maps to the form's caption bar.
        /// </summary>
        public string TitleLabel
        {
            get
            {
                return this.Text;
            }

            set
            {
                this.Text = value;
            }
        }

        public string ServerLabel
        {
            get
            {
                return serverLabel.Text;
            }

            set
            {
                serverLabel.Text = value;
            }
        }

        public string ServerGroupLabel
        {
            get
            {
                return serverGroupBox.Text;
            }

            set
            {
                serverGroupBox.Text = value;
            }
        }

        /// <summary>
        /// Starts as "localhost" from the designer and keeps that text when the controller has no
        /// host name.
        /// </summary>
        public string Server
        {
            get
            {
                return serverTextBox.Text;
            }

            set
            {
                serverTextBox.Text = value;
            }
        }

        public string PortLabel
        {
            get
            {
                return portLabel.Text;
            }

            set
            {
                portLabel.Text = value;
            }
        }

        public string UsernameLabel
        {
            get
            {
                return usernameLabel.Text;
            }

            set
            {
                usernameLabel.Text = value;
            }
        }

        public string UserGroupLabel
        {
            get
            {
                return userGroupBox.Text;
            }

            set
            {
                userGroupBox.Text = value;
            }
        }

        public string UserName
        {
            get
            {
                return usernameTextBox.Text;
            }

            set
            {
                usernameTextBox.Text = value;
            }
        }

        public string PasswordLabel
        {
            get
            {
                return passwordLabel.Text;
            }

            set
            {
                passwordLabel.Text = value;
            }
        }

        /// <summary>
        /// The underlying box masks its text with the system password character.
        /// </summary>
        public string Password
        {
            get
            {
                return passwordTextBox.Text;
            }

            set
            {
                passwordTextBox.Text = value;
            }
        }

        /// <summary>
        /// The port box starts disabled in the designer and becomes editable only when the manual
        /// setting is chosen.
        /// </summary>
        public string PortNumber
        {
            get
            {
                return portTextBox.Text;
            }

            set
            {
                portTextBox.Text = value;
            }
        }

        public bool RememberPassword
        {
            get
            {
                return rememberPasswordCheckBox.Checked;
            }

            set
            {
                rememberPasswordCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Assigned by the controller during Load; the combobox handler checks it for null, so
        /// selections made before binding are ignored.
        /// </summary>
        public Action<string> OnPortSelectionChanged { get; set; }

        public bool PortNumberEnabled
        {
            get
            {
                return portTextBox.Enabled;
            }

            set
            {
                portTextBox.Enabled = value;
            }
        }

        /// <summary>
        /// The getter casts every combobox item to string. The setter replaces the whole list, so
        /// PortSetting has to be assigned again afterwards; the controller does this.
        /// </summary>
        public IEnumerable<string> PortNumberSettings
        {
            get
            {
                IEnumerable<string> settings = portComboBox.Items.Cast<string>();
                return settings;
            }

            set
            {
                portComboBox.Items.Clear();
                portComboBox.Items.AddRange(value.ToArray());
            }
        }

        /// <summary>
        /// Called without a null check when the port box is validated, so it has to be set before
        /// the user can leave that box.
        /// </summary>
        public Func<string, string> GetPortNumberFormatErrorMessage { get; set; }

        /// <summary>
        /// Reading this needs a selected item, because the getter calls ToString on SelectedItem.
        /// Writing it fires SelectedIndexChanged and so reaches OnPortSelectionChanged.
        /// </summary>
        public string PortSetting
        {
            get
            {
                return portComboBox.SelectedItem.ToString();
            }

            set
            {
                portComboBox.SelectedItem = value;
            }
        }

        public ConnectDialog(ICommand command)
        {
            // Controls are created first so that every forwarding property has a control to act
            // on.
            InitializeComponent();
            _command = command;
        }

        private void ConnectDialog_Load(object sender, EventArgs e)
        {
            this.Icon = System.Drawing.Icon.FromHandle(Resources.rennetor_medium.GetHicon());
            // The controller is not stored here. It stays reachable because the dialog's delegate
            // properties point at its methods.
            new ModelConnectController(this, _command);
            _defaultValuesSet = true;
        }

        private void portComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OnPortSelectionChanged != null)
            {
                // Yields null when nothing is selected, and that null is passed on to the handler.
                var val = portComboBox.SelectedItem as string;
                OnPortSelectionChanged(val);
            }
        }

        private void portTextBox_Validated(object sender, EventArgs e)
        {
            // An empty or null message clears the error icon next to the port box; any other text
            // shows as its tooltip.
            var msg = this.GetPortNumberFormatErrorMessage(this.PortNumber);
            portNumberErrorProvider.SetError(portTextBox, msg);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (OnOK != null)
            {
                this.OnOK();
            }
        }
    }
}
