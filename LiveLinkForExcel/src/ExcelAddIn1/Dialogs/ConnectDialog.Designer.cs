namespace ExcelAddIn1.Dialogs
{
    public partial class ConnectDialog
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox serverGroupBox;

        private System.Windows.Forms.TextBox portTextBox;

        private System.Windows.Forms.ComboBox portComboBox;

        private System.Windows.Forms.Label portLabel;

        private System.Windows.Forms.TextBox serverTextBox;

        private System.Windows.Forms.Label serverLabel;

        private System.Windows.Forms.GroupBox userGroupBox;

        private System.Windows.Forms.TextBox passwordTextBox;

        private System.Windows.Forms.TextBox usernameTextBox;

        private System.Windows.Forms.Label passwordLabel;

        private System.Windows.Forms.Label usernameLabel;

        private System.Windows.Forms.Button cancelButton;

        private System.Windows.Forms.Button okButton;

        private System.Windows.Forms.ErrorProvider portNumberErrorProvider;

        private System.Windows.Forms.CheckBox rememberPasswordCheckBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serverGroupBox = new System.Windows.Forms.GroupBox();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.portComboBox = new System.Windows.Forms.ComboBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.serverTextBox = new System.Windows.Forms.TextBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.userGroupBox = new System.Windows.Forms.GroupBox();
            this.rememberPasswordCheckBox = new System.Windows.Forms.CheckBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.portNumberErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.serverGroupBox.SuspendLayout();
            this.userGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portNumberErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // serverGroupBox
            // 
            this.serverGroupBox.Controls.Add(this.portTextBox);
            this.serverGroupBox.Controls.Add(this.portComboBox);
            this.serverGroupBox.Controls.Add(this.portLabel);
            this.serverGroupBox.Controls.Add(this.serverTextBox);
            this.serverGroupBox.Controls.Add(this.serverLabel);
            this.serverGroupBox.Location = new System.Drawing.Point(12, 12);
            this.serverGroupBox.Name = "serverGroupBox";
            this.serverGroupBox.Size = new System.Drawing.Size(200, 104);
            this.serverGroupBox.TabIndex = 0;
            this.serverGroupBox.TabStop = false;
            this.serverGroupBox.Text = "Server";
            // 
            // portTextBox
            // 
            this.portTextBox.Enabled = false;
            this.portTextBox.Location = new System.Drawing.Point(55, 76);
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(122, 20);
            this.portTextBox.TabIndex = 4;
            this.portTextBox.Validated += new System.EventHandler(this.portTextBox_Validated);
            // 
            // portComboBox
            // 
            this.portComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.portComboBox.FormattingEnabled = true;
            this.portComboBox.Items.AddRange(new object[] { "Default" });
            this.portComboBox.Location = new System.Drawing.Point(55, 49);
            this.portComboBox.Name = "portComboBox";
            this.portComboBox.Size = new System.Drawing.Size(122, 21);
            this.portComboBox.TabIndex = 3;
            this.portComboBox.SelectedIndexChanged += new System.EventHandler(this.portComboBox_SelectedIndexChanged);
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(8, 49);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(29, 13);
            this.portLabel.TabIndex = 2;
            this.portLabel.Text = "Port:";
            // 
            // serverTextBox
            // 
            this.serverTextBox.Location = new System.Drawing.Point(55, 20);
            this.serverTextBox.Name = "serverTextBox";
            this.serverTextBox.Size = new System.Drawing.Size(122, 20);
            this.serverTextBox.TabIndex = 1;
            this.serverTextBox.Text = "localhost";
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSize = true;
            this.serverLabel.Location = new System.Drawing.Point(8, 23);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new System.Drawing.Size(41, 13);
            this.serverLabel.TabIndex = 0;
            this.serverLabel.Text = "Server:";
            // 
            // userGroupBox
            // 
            this.userGroupBox.Controls.Add(this.rememberPasswordCheckBox);
            this.userGroupBox.Controls.Add(this.passwordTextBox);
            this.userGroupBox.Controls.Add(this.usernameTextBox);
            this.userGroupBox.Controls.Add(this.passwordLabel);
            this.userGroupBox.Controls.Add(this.usernameLabel);
            this.userGroupBox.Location = new System.Drawing.Point(231, 13);
            this.userGroupBox.Name = "userGroupBox";
            this.userGroupBox.Size = new System.Drawing.Size(212, 103);
            this.userGroupBox.TabIndex = 1;
            this.userGroupBox.TabStop = false;
            this.userGroupBox.Text = "User";
            // 
            // rememberPasswordCheckBox
            // 
            this.rememberPasswordCheckBox.AutoSize = true;
            this.rememberPasswordCheckBox.Checked = true;
            this.rememberPasswordCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rememberPasswordCheckBox.Location = new System.Drawing.Point(16, 75);
            this.rememberPasswordCheckBox.Name = "rememberPasswordCheckBox";
            this.rememberPasswordCheckBox.Size = new System.Drawing.Size(125, 17);
            this.rememberPasswordCheckBox.TabIndex = 4;
            this.rememberPasswordCheckBox.Text = "Remember password";
            this.rememberPasswordCheckBox.UseVisualStyleBackColor = true;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(77, 49);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(117, 20);
            this.passwordTextBox.TabIndex = 3;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.Location = new System.Drawing.Point(77, 19);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(117, 20);
            this.usernameTextBox.TabIndex = 2;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(13, 49);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.passwordLabel.TabIndex = 1;
            this.passwordLabel.Text = "Password:";
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Location = new System.Drawing.Point(13, 22);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(58, 13);
            this.usernameLabel.TabIndex = 0;
            this.usernameLabel.Text = "Username:";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(368, 122);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(287, 122);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // portNumberErrorProvider
            // 
            this.portNumberErrorProvider.ContainerControl = this;
            // 
            // ConnectDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(455, 148);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.userGroupBox);
            this.Controls.Add(this.serverGroupBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Connect to Server";
            this.Load += new System.EventHandler(this.ConnectDialog_Load);
            this.serverGroupBox.ResumeLayout(false);
            this.serverGroupBox.PerformLayout();
            this.userGroupBox.ResumeLayout(false);
            this.userGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portNumberErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
