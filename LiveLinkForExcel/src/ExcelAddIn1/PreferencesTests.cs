using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ExcelAddIn1
{
    public partial class Preferences : Form, IPreferencesView
    {
        /// <summary>
        /// Throws on a null command before any controls are built. The controller is created only
        /// after InitializeComponent, because the controls it is handed through this view do not
        /// exist before then.
        /// </summary>
        public Preferences(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            this.InitializeComponent();
            // Until this assignment the field is null. Any CheckedChanged raised before it
            // completes reaches a handler that finds no controller, which is why every handler
            // checks for null first.
            this._PreferencesController = new PreferencesController(this, command);
        }

        #region Event handlers

        /// <summary>
        /// Called when the OK button is clicked.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            // The controller runs first so that anything it writes is in place before the settings
            // are saved below.
            if (this._PreferencesController != null)
            {
                this._PreferencesController.OnOkButtonClick();
            }
            // btn_ok has no DialogResult set in the designer, unlike btn_cancel, so it is set here
            // for ShowDialog callers to read.
            this.DialogResult = DialogResult.OK;
            // Close below raises FormClosing, which stores the location and saves again, so an OK
            // click saves twice.
            _Settings.Save();
            this.Close();
        }

        /// <summary>
        /// Called when the Cancel button is clicked.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // btn_cancel is also the form's CancelButton, so Escape reaches this handler.
            this.DialogResult = DialogResult.Cancel;
            // Closing still runs Sweep_FormClosing, so the settings object is saved on Cancel too,
            // with the new dialog location.
            this.Close();
        }


        /// <summary>
        /// Called when the start server checkbox is changed.
        /// </summary>
        private void checkBox_startserver_CheckedChanged(object sender, EventArgs e)
        {
            if (_PreferencesController != null)
            {
                this._PreferencesController.OnStartServerCheckBoxCheckChanged();
            }
        }

        /// <summary>
        /// Called when the form has been loaded, controls all initialised.
        /// </summary>
        private void Sweep_Load(object sender, EventArgs e)
        {
            // Don't load the location if this value isn't set.
            Point loc = this._Settings.DialogLocation;

            // (-1, -1) marks a location that was never stored. Only both coordinates at -1 count
            // as unset, so a point such as (-1, 200) is still checked against the screens below.
            if ((loc.X == -1) && (loc.Y == -1))
                return;

            // Ensure dialog will be visible on a display.
            if (!System.Windows.Forms.SystemInformation.VirtualScreen.Contains(loc))
                return;

            // The location is applied in Load, before the form is first shown.
            this.Location = loc;
        }

        /// <summary>
        /// Called when the form is closing.
        /// </summary>
        private void Sweep_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, whether from OK, Cancel or the title bar, so the last
            // position is always remembered.
            this._Settings.DialogLocation = this.Location;
            this._Settings.Save();
        }

        /// <summary>
        /// Called when the username has been updated.
        /// </summary>
        private void textBox_username_TextChanged(object sender, EventArgs e)
        {
            // TextChanged also fires when code assigns UsernameTextBox, not only when the user
            // types. The flag is never cleared in this class.
            this.UsernameUpdated = true;
        }

        /// <summary>
        /// Called when the password has been updated.
        /// </summary>
        private void textBox_password_TextChanged(object sender, EventArgs e)
        {
            // Like the username flag, this is set by code assignments through PasswordTextBox as
            // well as by typing, and is never cleared here.
            this.PasswordUpdated = true;
        }

        /// <summary>
        /// Called when the radio button for using the 'detected language' is checked/unchecked.
        /// </summary>
        private void rbtnLanguage1_CheckedChanged(object sender, EventArgs e)
        {
            // A radio button raises CheckedChanged both when it is checked and when it is
            // unchecked. Switching the language choice therefore calls this handler and the
            // manual-language one.
            if (_PreferencesController != null)
            {
                this._PreferencesController.OnDetectedLanguageCheckBoxCheckChanged();
            }
        }

        /// <summary>
        /// Called when the radio button for using the 'manual language' is checked/unchecked.
        /// </summary>
        private void rbtnLanguage2_CheckedChanged(object sender, EventArgs e)
        {
            if (_PreferencesController != null)
            {
                this._PreferencesController.OnManualLanguageCheckBoxCheckChanged();
            }
        }

        /// <summary>
        /// Called when the 'Export' radio button is checked/unchecked.
        /// </summary>
        private void rbtnInsertGraphics1_CheckedChanged(object sender, EventArgs e)
        {
            // As with the language buttons, a switch between Export and Snapshot raises this
            // handler and the Snapshot one, once each.
            if (_PreferencesController != null)
            {
                this._PreferencesController.OnExportRibbonButtonCheckChanged();
            }
        }

        /// <summary>
        /// Called when the 'Snapshot' radio button is checked/unchecked.
        /// </summary>
        private void rbtnInsertGraphics2_CheckedChanged(object sender, EventArgs e)
        {
            if (_PreferencesController != null)
            {
                this._PreferencesController.OnSnapshotRibbonButtonCheckChanged();
            }
        }

        /// <summary>
        /// Called when the user clicks the dropdown list arrow to activate the dropdown. Will
        ///   calculate the required width to fit the full selection string.
        /// </summary>
        private void comboBoxLanguage_DropDown(object sender, EventArgs e)
        {
            // Resize the combobox to fit the string
            ComboBox senderComboBox = ((ComboBox)sender);
            Graphics g = senderComboBox.CreateGraphics();
            Font f = senderComboBox.Font;

            // Starting from the box's own width means the list is never narrower than the box.
            int width = comboBoxLanguage.Width;

            int newWidth;
            // Every item must be a string, or the cast in this loop throws InvalidCastException.
            foreach (string s in senderComboBox.Items)
            {
                // MeasureString returns a float and the cast truncates it. For example, 131.7
                // becomes 131.
                newWidth = (int)g.MeasureString(s, f).Width;
                if (newWidth > width)
                    width = newWidth;
            }
            // Only the width of the opened list changes. The combo box keeps its size on the form.
            senderComboBox.DropDownWidth = width;
        }

        #endregion

        #region Interface

        /// <summary>
        /// Gets or sets the dialog title text.
        /// </summary>
        public string Title
        {
            get { return this.Text; }
            set
            {
                // A null value is stored as an empty string. The text setters below follow the
                // same rule.
                this.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Graphics' GroupBox text.
        /// </summary>
        public string GraphicsGroupBox
        {
            get { return this.groupBox1.Text; }
            set
            {
                this.groupBox1.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Parameters' GroupBox text.
        /// </summary>
        public string ParametersGroupBox
        {
            get { return this.groupBox2.Text; }
            set
            {
                this.groupBox2.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Data Formatting' GroupBox text.
        /// </summary>
        public string DataFormattingGroupBox
        {
            get { return this.groupBox3.Text; }
            set
            {
                this.groupBox3.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Server' GroupBox text.
        /// </summary>
        public string ServerGroupBox
        {
            get { return this.groupBox4.Text; }
            set
            {
                this.groupBox4.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Progress bar' GroupBox text.
        /// </summary>
        public string ProgressBarGroupBox
        {
            get { return this.groupBox5.Text; }
            set
            {
                this.groupBox5.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Language' GroupBox text.
        /// </summary>
        public string LanguageGroupBox
        {
            get { return this.groupBox6.Text; }
            set
            {
                this.groupBox6.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Format Headers' checkbox text.
        /// </summary>
        public string FormatHeadersCheckBoxText
        {
            get { return this.checkBox_formatting.Text; }
            set
            {
                this.checkBox_formatting.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Format Headers' checkbox checked status.
        /// </summary>
        public bool FormatHeadersCheckBoxChecked
        {
            get { return this.checkBox_formatting.Checked; }
            set
            {
                this.checkBox_formatting.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Framed Regions' checkbox text.
        /// </summary>
        public string FrameRegionsCheckBoxText
        {
            get { return this.checkBox_frames.Text; }
            set
            {
                this.checkBox_frames.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Framed Regions' checkbox checked status.
        /// </summary>
        public bool FrameRegionsCheckBoxChecked
        {
            get { return this.checkBox_frames.Checked; }
            set
            {
                this.checkBox_frames.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Auto Width' checkbox text.
        /// </summary>
        public string AutoWidthCheckBoxText
        {
            get { return this.checkBox_autowidth.Text; }
            set
            {
                this.checkBox_autowidth.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Auto Width' checkbox checked status.
        /// </summary>
        public bool AutoWidthCheckBoxChecked
        {
            get { return this.checkBox_autowidth.Checked; }
            set
            {
                this.checkBox_autowidth.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Split' checkbox text.
        /// </summary>
        public string SplitCheckBoxText
        {
            get { return this.check_split.Text; }
            set
            {
                this.check_split.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Split' checkbox checked status.
        /// </summary>
        public bool SplitCheckBoxChecked
        {
            get { return this.check_split.Checked; }
            set
            {
                this.check_split.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Thumbnail' checkbox text.
        /// </summary>
        public string ThumbnailCheckBoxText
        {
            get { return this.checkBox_thumbnail.Text; }
            set
            {
                this.checkBox_thumbnail.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Thumbnail' checkbox checked status.
        /// </summary>
        public bool ThumbnailCheckBoxChecked
        {
            get { return this.checkBox_thumbnail.Checked; }
            set
            {
                this.checkBox_thumbnail.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the geometry detail label text.
        /// </summary>
        public string GeometryDetailLabel
        {
            get { return this.label1.Text; }
            set
            {
                this.label1.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the detail combo box list.
        /// </summary>
        public string[] DetailComboBox
        {
            // Cast<string> throws if any item is not a string. The setter adds only strings, and
            // so do the designer defaults.
            get { return (this.comboBox_detail.Items.Cast<string>()).ToArray(); }
            set
            {
                // A null array is ignored and the current items are kept. An empty array clears
                // the list.
                if (value != null)
                {
                    // Clearing the items resets SelectedIndex to -1, so set DetailComboBoxSelected
                    // after replacing the list.
                    this.comboBox_detail.Items.Clear();
                    this.comboBox_detail.BeginUpdate();
                    this.comboBox_detail.Items.AddRange(value);
                    this.comboBox_detail.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the detail combo box selected item.
        /// </summary>
        public int DetailComboBoxSelected
        {
            get { return this.comboBox_detail.SelectedIndex; }
            set
            {
                // An index outside 0..Count-1 is silently ignored, so -1 cannot be used to clear
                // the selection.
                if ((value > -1) && (value < this.comboBox_detail.Items.Count))
                {
                    this.comboBox_detail.SelectedIndex = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the detail combo box enabled status.
        /// </summary>
        public bool DetailComboBoxEnabled
        {
            get { return this.comboBox_detail.Enabled; }
            set
            {
                this.comboBox_detail.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the graphics scale label text.
        /// </summary>
        public string GraphicsScaleLabel
        {
            get { return this.label2.Text; }
            set
            {
                this.label2.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the graphics scale label enabled status.
        /// </summary>
        public bool GraphicsScaleLabelEnabled
        {
            get { return this.label2.Enabled; }
            set
            {
                this.label2.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'small' (at the left of the trackbar) label text.
        /// </summary>
        public string SmallLabel
        {
            get { return this.label3.Text; }
            set
            {
                this.label3.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'small' label enabled status.
        /// </summary>
        public bool SmallLabelEnabled
        {
            get { return this.label3.Enabled; }
            set
            {
                this.label3.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'large' (at the right of the trackbar) label text.
        /// </summary>
        public string LargeLabel
        {
            get { return this.label4.Text; }
            set
            {
                this.label4.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'large' label enabled status.
        /// </summary>
        public bool LargeLabelEnabled
        {
            get { return this.label4.Enabled; }
            set
            {
                this.label4.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Insert Graphics Using' label text.
        /// </summary>
        public string InsertGraphicsLabel
        {
            get { return this.label9.Text; }
            set
            {
                this.label9.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Export' radio button text.
        /// </summary>
        public string ExportRibbonButtonText
        {
            get { return this.rbtnInsertGraphics1.Text; }
            set
            {
                this.rbtnInsertGraphics1.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Export' radio button check status.
        /// </summary>
        public bool ExportRibbonButtonChecked
        {
            get { return this.rbtnInsertGraphics1.Checked; }
            set
            {
                // Setting true unchecks the Snapshot button in the same group box, and both
                // CheckedChanged handlers fire. Setting false does not check the other button.
                this.rbtnInsertGraphics1.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Snapshot' radio button text.
        /// </summary>
        public string SnapshotRibbonButtonText
        {
            get { return this.rbtnInsertGraphics2.Text; }
            set
            {
                this.rbtnInsertGraphics2.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Snapshot' radio button check status.
        /// </summary>
        public bool SnapshotRibbonButtonChecked
        {
            get { return this.rbtnInsertGraphics2.Checked; }
            set
            {
                // Setting true unchecks Export, and both handlers fire. Setting false leaves
                // neither button checked.
                this.rbtnInsertGraphics2.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'detected language' radio button text.
        /// </summary>
        public string DetectedLanguageRibbonButtonText
        {
            get { return this.rbtnLanguage1.Text; }
            set
            {
                this.rbtnLanguage1.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'detected language' radio button check status.
        /// </summary>
        public bool DetectedLanguageRibbonButtonChecked
        {
            get { return this.rbtnLanguage1.Checked; }
            set
            {
                // Setting true unchecks the manual-language button, and both language handlers
                // fire.
                this.rbtnLanguage1.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'manual language' radio button text.
        /// </summary>
        public string ManualLanguageRibbonButtonText
        {
            get { return this.rbtnLanguage2.Text; }
            set
            {
                this.rbtnLanguage2.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'manual language' radio button check status.
        /// </summary>
        public bool ManualLanguageRibbonButtonChecked
        {
            get { return this.rbtnLanguage2.Checked; }
            set
            {
                // Setting true unchecks the detected-language button, and both language handlers
                // fire.
                this.rbtnLanguage2.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the language combo box list.
        /// </summary>
        public string[] LanguageComboBox
        {
            get { return (this.comboBoxLanguage.Items.Cast<string>()).ToArray(); }
            set
            {
                // A null array is ignored. The language list is cleared inside BeginUpdate, and
                // the selection is reset to -1.
                if (value != null)
                {
                    this.comboBoxLanguage.BeginUpdate();
                    this.comboBoxLanguage.Items.Clear();
                    this.comboBoxLanguage.Items.AddRange(value);
                    this.comboBoxLanguage.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the language combo box selected item.
        /// </summary>
        public int LanguageComboBoxSelected
        {
            get { return this.comboBoxLanguage.SelectedIndex; }
            set
            {
                // An out-of-range index is ignored, so set the list through LanguageComboBox
                // before selecting.
                if ((value > -1) && (value < this.comboBoxLanguage.Items.Count))
                {
                    this.comboBoxLanguage.SelectedIndex = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the language combo box enabled status.
        /// </summary>
        public bool LanguageComboBoxEnabled
        {
            get { return this.comboBoxLanguage.Enabled; }
            set
            {
                this.comboBoxLanguage.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'progress' checkbox text.
        /// </summary>
        public string ShowProgressCheckBoxText
        {
            get { return this.checkBox_showprogress.Text; }
            set
            {
                this.checkBox_showprogress.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'progress' checkbox checked status.
        /// </summary>
        public bool ShowProgressCheckBoxChecked
        {
            get { return this.checkBox_showprogress.Checked; }
            set
            {
                this.checkBox_showprogress.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'start server' checkbox text.
        /// </summary>
        public string StartServerCheckBoxText
        {
            get { return this.checkBox_startserver.Text; }
            set
            {
                this.checkBox_startserver.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'start server' checkbox checked status.
        /// </summary>
        public bool StartServerCheckBoxChecked
        {
            get { return this.checkBox_startserver.Checked; }
            set
            {
                // A change of value raises CheckedChanged, which passes on to the controller just
                // as a user click would.
                this.checkBox_startserver.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'use graphics server' checkbox text.
        /// </summary>
        public string UseGraphicsCheckBoxText
        {
            get { return this.checkBox_usegraphics.Text; }
            set
            {
                this.checkBox_usegraphics.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'use graphics server' checkbox checked status.
        /// </summary>
        public bool UseGraphicsCheckBoxChecked
        {
            get { return this.checkBox_usegraphics.Checked; }
            set
            {
                // This box starts checked in the designer, so reading it before any assignment
                // returns true.
                this.checkBox_usegraphics.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the 'use graphics server' checkbox enabled status.
        /// </summary>
        public bool UseGraphicsCheckBoxEnabled
        {
            get { return this.checkBox_usegraphics.Enabled; }
            set
            {
                this.checkBox_usegraphics.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the class kit license checkbox text.
        /// </summary>
        public string ClassKitLicenseCheckBoxText
        {
            get { return this.checkBox_ckl.Text; }
            set
            {
                this.checkBox_ckl.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the class kit license checkbox checked status.
        /// </summary>
        public bool ClassKitLicenseCheckBoxChecked
        {
            get { return this.checkBox_ckl.Checked; }
            set
            {
                this.checkBox_ckl.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the class kit license checkbox enabled status.
        /// </summary>
        public bool ClassKitLicenseCheckBoxEnabled
        {
            get { return this.checkBox_ckl.Enabled; }
            set
            {
                this.checkBox_ckl.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the server label text.
        /// </summary>
        public string ServerLabel
        {
            get { return this.label5.Text; }
            set
            {
                this.label5.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the port label text.
        /// </summary>
        public string PortLabel
        {
            get { return this.label6.Text; }
            set
            {
                this.label6.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the username label text.
        /// </summary>
        public string UsernameLabel
        {
            get { return this.label8.Text; }
            set
            {
                this.label8.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the password label text.
        /// </summary>
        public string PasswordLabel
        {
            get { return this.label7.Text; }
            set
            {
                this.label7.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'OK' button text.
        /// </summary>
        public string OkButton
        {
            get { return this.btn_ok.Text; }
            set
            {
                this.btn_ok.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the 'Cancel' button text.
        /// </summary>
        public string CancelButtonText
        {
            get { return this.btn_cancel.Text; }
            set
            {
                this.btn_cancel.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the form icon.
        /// </summary>
        public Icon FormIcon
        {
            get { return this.Icon; }
            set
            {
                // A null icon is ignored and the current one is kept.
                if (value != null)
                {
                    this.Icon = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the scaling trackbar value.
        /// </summary>
        public int ScalingTrackBar
        {
            get { return this.trackBar_scaling.Value; }
            set
            {
                // Negative values are ignored. Any other value must lie in the designer range 25
                // to 100, otherwise TrackBar throws ArgumentOutOfRangeException. For example, 10
                // throws and 65 is accepted.
                if (value > -1)
                {
                    this.trackBar_scaling.Value = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the scaling trackbar enabled value.
        /// </summary>
        public bool ScalingTrackBarEnabled
        {
            get { return this.trackBar_scaling.Enabled; }
            set
            {
                this.trackBar_scaling.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the host text box text.
        /// </summary>
        public string HostTextBox
        {
            get { return this.textBox_host.Text; }
            set
            {
                // The designer defaults of localhost and 2036 stay in place until this or
                // PortTextBox is assigned.
                this.textBox_host.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the host text box enabled value.
        /// </summary>
        public bool HostTextBoxEnabled
        {
            get { return this.textBox_host.Enabled; }
            set
            {
                this.textBox_host.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the port text box text.
        /// </summary>
        public string PortTextBox
        {
            get { return this.textBox_port.Text; }
            set
            {
                // The port is kept as text and is not checked here. Any string, including an empty
                // one, is accepted.
                this.textBox_port.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the port text box enabled value.
        /// </summary>
        public bool PortTextboxEnabled
        {
            get { return this.textBox_port.Enabled; }
            set
            {
                this.textBox_port.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the username text box text.
        /// </summary>
        public string UsernameTextBox
        {
            get { return this.textBox_username.Text; }
            set
            {
                this.textBox_username.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the username text box enabled value.
        /// </summary>
        public bool UsernameTextBoxEnabled
        {
            get { return this.textBox_username.Enabled; }
            set
            {
                this.textBox_username.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the password text box text.
        /// </summary>
        public string PasswordTextBox
        {
            get { return this.textBox_password.Text; }
            set
            {
                this.textBox_password.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the password text box enabled value.
        /// </summary>
        public bool PasswordTextBoxEnabled
        {
            get { return this.textBox_password.Enabled; }
            set
            {
                this.textBox_password.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the updated username value.
        /// </summary>
        public bool UsernameUpdated
        { get; set; }

        /// <summary>
        /// Gets or sets the updated password value.
        /// </summary>
        public bool PasswordUpdated
        { get; set; }

        /// <summary>
        /// Gets or sets the controller initialised status.
        /// </summary>
        public bool Initialised
        { get; set; }

        #endregion

        /// <summary>
        /// Readonly and assigned only in the constructor. The null checks in the handlers cover
        /// only the period before that assignment.
        /// </summary>
        private readonly IPreferencesController _PreferencesController;

        /// <summary>
        /// Stores the Excel add-in specific settings
        /// </summary>
        private readonly IExcelAddinSettings _Settings = new ExcelAddinSettings();
    }
}
