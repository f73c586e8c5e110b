using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// The preferences form.
    /// </summary>
    public partial class Preferences : Form, IPreferencesView
    {
        /// <summary>
        /// The preferences controller.
        /// </summary>
        private readonly IPreferencesController _PreferencesController;

        /// <summary>
        /// The addin settings.
        /// </summary>
        private readonly IExcelAddinSettings _Settings = new ExcelAddinSettings();

        /// <summary>
        /// Initializes a new instance of the <see cref="Preferences"/> class.
        /// </summary>
        /// <param name="command">An instance of an object that implements the <see cref="Rennetor.LiveLink.Excel.Core.Interfaces.ICommand"/> interface.</param>
        public Preferences(ICommand command)
        {
            // The check runs before InitializeComponent, so a null command fails before any
            // control is built.
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            InitializeComponent();
            // InitializeComponent runs first so the view handed to the controller already has its
            // controls. The field is assigned only after the controller's constructor returns. Any
            // CheckedChanged raised while that constructor fills in the view therefore reaches the
            // handlers below while the controller is still null, and is dropped.
            this._PreferencesController = new PreferencesController(this, command);
        }

        /// <summary>
        /// Called when the ok button is clicked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            if (this._PreferencesController != null)
            {
                // An exception from the controller skips the rest of this handler, so neither the
                // dialog result nor Save is reached.
                this._PreferencesController.OnOkButtonClick();
            }

            // The result is set before Close so the caller of ShowDialog receives OK.
            this.DialogResult = DialogResult.OK;
            this._Settings.Save();
            // Close raises FormClosing, which stores the location and calls Save again. So
            // confirming saves twice, and the location is kept on cancel too.
            this.Close();
        }

        /// <summary>
        /// Called when the cancel button is clicked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // CancelButton, so Esc runs this handler too. Closing still passes through
            // FormClosing, which saves the dialog location.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Called when the dialog is loaded.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void Sweep_Load(object sender, EventArgs e)
        {
            Point loc = this._Settings.DialogLocation;
            // (-1, -1) means no saved position, and the form keeps its default start position.
            // Both coordinates must be -1, so a point such as (-1, 200) is used as a real
            // location.
            if (loc.X == -1 && loc.Y == -1)
            {
                return;
            }

            // VirtualScreen is the rectangle bounding all monitors, so a location saved on a
            // monitor that is no longer attached is dropped. Only the top-left corner is tested.
            if (!SystemInformation.VirtualScreen.Contains(loc))
            {
                return;
            }

            // The form has no minimize or maximize box, so the stored point is always an ordinary
            // top-left corner.
            this.Location = loc;
        }

        /// <summary>
        /// Called when the dialog is closing.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void Sweep_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close path: OK, Cancel, Esc and the title-bar close button. The
            // last position is therefore stored whatever the dialog result is.
            this._Settings.DialogLocation = this.Location;
            this._Settings.Save();
        }

        /// <summary>
        /// Called when the language1 check box check value is changed.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void rbtnLanguage1_CheckedChanged(object sender, EventArgs e)
        {
            // The controller is null only during its own construction (see the constructor).
            // CheckedChanged fires for the button being checked and again for its partner being
            // unchecked, so one switch between the two language buttons makes two controller
            // calls, one to each method. It also fires when the Checked properties below are set
            // in code.
            if (this._PreferencesController != null)
            {
                // Button 1 is "Use detected language". Button 2 is "Manually set language".
                this._PreferencesController.OnDetectedLanguageCheckBoxCheckChanged();
            }
        }

        /// <summary>
        /// Called when the language2 check box check value is changed.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void rbtnLanguage2_CheckedChanged(object sender, EventArgs e)
        {
            if (this._PreferencesController != null)
            {
                this._PreferencesController.OnManualLanguageCheckBoxCheckChanged();
            }
        }

        /// <summary>
        /// Called when the insert graphics using radio button 1 check value is changed.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void rbtnInsertGraphics1_CheckedChanged(object sender, EventArgs e)
        {
            if (this._PreferencesController != null)
            {
                // Button 1 carries the Export text, so its event goes to the export handler.
                // Button 2 is Snapshot.
                this._PreferencesController.OnExportRibbonButtonCheckChanged();
            }
        }
        
        /// <summary>
        /// Called when the insert graphics using radio button 2 check value is changed.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void rbtnInsertGraphics2_CheckedChanged(object sender, EventArgs e)
        {
            if (this._PreferencesController != null)
            {
                this._PreferencesController.OnSnapshotRibbonButtonCheckChanged();
            }
        }

        /// <summary>
        /// Called when the language combo box dropdown is dropped down.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void comboBoxLanguage_DropDown(object sender, EventArgs e)
        {
            // This handler is wired only to comboBoxLanguage, so the cast holds and the minimum
            // width below is the width of the same control. The loop casts each item to string, so
            // a non-string item would throw InvalidCastException.
            ComboBox senderComboBox = (ComboBox)sender;
            Graphics g = senderComboBox.CreateGraphics();
            Font font = senderComboBox.Font;
            // Set a minimum width of the items in the drop list
            int maxWidth = this.comboBoxLanguage.Width;

            // Loop through the list of objects and get the width of each item
            foreach (string item in senderComboBox.Items)
            {
                // Measure a string using the font of the combobox control.
                int itemWidth = (int)g.MeasureString(item, font).Width;
                if (itemWidth > maxWidth)
                {
                    // Set the max width of the drop-down dropdown list.
                    maxWidth = itemWidth;
                }
            }

            // The list is never narrower than the box. For example, a box 121 px wide whose
            // longest item measures 150.6 px gets a DropDownWidth of 150 after truncation. With no
            // items the width stays at 121.
            senderComboBox.DropDownWidth = maxWidth;
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title
        {
            get
            {
                return this.Text;
            }

            set
            {
                // Null is stored as the empty string. The text setters below follow the same rule.
                this.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the Graphics group box text.
        /// </summary> 
        public string GraphicsGroupBox
        {
            get
            {
                return this.groupBox1.Text;
            }

            set
            {
                this.groupBox1.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the Parameters group box text.
        /// </summary> 
        public string ParametersGroupBox
        {
            get
            {
                return this.groupBox2.Text;
            }

            set
            {
                this.groupBox2.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the Data formatting group box text.
        /// </summary> 
        public string DataFormattingGroupBox
        {
            get
            {
                return this.groupBox3.Text;
            }

            set
            {
                this.groupBox3.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the Server group box text.
        /// </summary> 
        public string ServerGroupBox
        {
            get
            {
                return this.groupBox4.Text;
            }

            set
            {
                this.groupBox4.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the Progress bar group box text.
        /// </summary> 
        public string ProgressBarGroupBox
        {
            get
            {
                return this.groupBox5.Text;
            }

            set
            {
                this.groupBox5.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the Language group box text.
        /// </summary> 
        public string LanguageGroupBox
        {
            get
            {
                return this.groupBox6.Text;
            }

            set
            {
                this.groupBox6.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the format headers checkbox text.
        /// </summary>
        public string FormatHeadersCheckBoxText
        {
            get
            {
                return this.checkBox_formatting.Text;
            }

            set
            {
                this.checkBox_formatting.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a value indicating the format headers checkbox is checked.
        /// </summary>
        public bool FormatHeadersCheckBoxChecked
        {
            get
            {
                return this.checkBox_formatting.Checked;
            }

            set
            {
                this.checkBox_formatting.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the frame regions checkbox text.
        /// </summary>
        public string FrameRegionsCheckBoxText
        {
            get
            {
                return this.checkBox_frames.Text;
            }

            set
            {
                this.checkBox_frames.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a value indicating the frame regions checkbox is checked.
        /// </summary>
        public bool FrameRegionsCheckBoxChecked
        {
            get
            {
                return this.checkBox_frames.Checked;
            }

            set
            {
                this.checkBox_frames.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the auto width checkbox text.
        /// </summary>
        public string AutoWidthCheckBoxText
        {
            get
            {
                return this.checkBox_autowidth.Text;
            }

            set
            {
                this.checkBox_autowidth.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a value indicating the auto width checkbox is checked.
        /// </summary>
        public bool AutoWidthCheckBoxChecked
        {
            get
            {
                return this.checkBox_autowidth.Checked;
            }

            set
            {
                this.checkBox_autowidth.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the split value from unit checkbox text.
        /// </summary>
        public string SplitCheckBoxText
        {
            get
            {
                return this.check_split.Text;
            }

            set
            {
                this.check_split.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a value indicating the split value from unit checkbox is checked.
        /// </summary>
        public bool SplitCheckBoxChecked
        {
            get
            {
                return this.check_split.Checked;
            }

            set
            {
                this.check_split.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the show thumbnail checkbox text.
        /// </summary>
        public string ThumbnailCheckBoxText
        {
            get
            {
                return this.checkBox_thumbnail.Text;
            }

            set
            {
                this.checkBox_thumbnail.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a value indicating the show thumbnail checkbox is checked.
        /// </summary>
        public bool ThumbnailCheckBoxChecked
        {
            get
            {
                return this.checkBox_thumbnail.Checked;
            }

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
            get
            {
                return this.label1.Text;
            }

            set
            {
                this.label1.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the items of the detail combo box.
        /// </summary>
        public string[] DetailComboBox
        {
            get
            {
                // Cast<string> throws if any item is not a string. The designer list and the
                // setter add strings only.
                return this.comboBox_detail.Items.Cast<string>().ToArray();
            }

            set
            {
                if (value == null)
                {
                    return;
                }

                // Clearing the items resets SelectedIndex to -1, so DetailComboBoxSelected has to
                // be set after the items are assigned. A null array leaves the current items in
                // place, including the designer's Coarse, Normal and Fine.
                this.comboBox_detail.Items.Clear();
                this.comboBox_detail.BeginUpdate();
                this.comboBox_detail.Items.AddRange(value);
                this.comboBox_detail.EndUpdate();
            }
        }

        /// <summary>
        /// Gets or sets the detail combo box selected index.
        /// </summary>
        public int DetailComboBoxSelected
        {
            get
            {
                return this.comboBox_detail.SelectedIndex;
            }

            set
            {
                // A SelectedIndex value of -1 can be used to deselect any selected item.
                if (value <= -1 || value >= this.comboBox_detail.Items.Count)
                {
                    // Any index outside 0 to Count - 1 is ignored and the current selection stays.
                    // Values below -1, or at Count or above, would make SelectedIndex throw
                    // ArgumentOutOfRangeException. Because -1 is turned away as well, this
                    // property cannot clear the selection. On an empty list every value is
                    // ignored.
                    return;
                }

                this.comboBox_detail.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the detail combo box is enabled.
        /// </summary>
        public bool DetailComboBoxEnabled
        {
            get
            {
                return this.comboBox_detail.Enabled;
            }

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
            get
            {
                return this.label2.Text;
            }

            set
            {
                this.label2.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the graphics scale label is enabled.
        /// </summary>
        public bool GraphicsScaleLabelEnabled
        {
            get
            {
                return this.label2.Enabled;
            }

            set
            {
                this.label2.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the small label text.
        /// </summary>
        public string SmallLabel
        {
            get
            {
                return this.label3.Text;
            }

            set
            {
                this.label3.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the small label is enabled.
        /// </summary>
        public bool SmallLabelEnabled
        {
            get
            {
                return this.label3.Enabled;
            }

            set
            {
                this.label3.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the large label text.
        /// </summary>
        public string LargeLabel
        {
            get
            {
                return this.label4.Text;
            }

            set
            {
                this.label4.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the large label is enabled.
        /// </summary>
        public bool LargeLabelEnabled
        {
            get
            {
                return this.label4.Enabled;
            }

            set
            {
                this.label4.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the insert graphics label text.
        /// </summary>
        public string InsertGraphicsLabel
        {
            get
            {
                return this.label9.Text;
            }

            set
            {
                this.label9.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the export ribbon button text.
        /// </summary>
        public string ExportRibbonButtonText
        {
            get
            {
                return this.rbtnInsertGraphics1.Text;
            }

            set
            {
                this.rbtnInsertGraphics1.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the export radio button is checked.
        /// </summary>
        public bool ExportRibbonButtonChecked
        {
            get
            {
                return this.rbtnInsertGraphics1.Checked;
            }

            set
            {
                // Both insert-graphics buttons sit in groupBox1, so setting one true unchecks the
                // other and raises CheckedChanged on both. Setting false leaves neither checked.
                this.rbtnInsertGraphics1.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the snapshot ribbon button text.
        /// </summary>
        public string SnapshotRibbonButtonText
        {
            get
            {
                return this.rbtnInsertGraphics2.Text;
            }

            set
            {
                this.rbtnInsertGraphics2.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the snapshot radio button is checked.
        /// </summary>
        public bool SnapshotRibbonButtonChecked
        {
            get
            {
                return this.rbtnInsertGraphics2.Checked;
            }

            set
            {
                this.rbtnInsertGraphics2.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the detected language ribbon button text.
        /// </summary>
        public string DetectedLanguageRibbonButtonText
        {
            get
            {
                return this.rbtnLanguage1.Text;
            }

            set
            {
                this.rbtnLanguage1.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the detected language radio button is checked.
        /// </summary>
        public bool DetectedLanguageRibbonButtonChecked
        {
            get
            {
                return this.rbtnLanguage1.Checked;
            }

            set
            {
                // Both language buttons sit in groupBox6, so setting one true unchecks the other
                // and raises both change handlers. Setting false leaves neither checked.
                this.rbtnLanguage1.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the manual language ribbon button text.
        /// </summary>
        public string ManualLanguageRibbonButtonText
        {
            get
            {
                return this.rbtnLanguage2.Text;
            }

            set
            {
                this.rbtnLanguage2.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the manual language radio button is checked.
        /// </summary>
        public bool ManualLanguageRibbonButtonChecked
        {
            get
            {
                return this.rbtnLanguage2.Checked;
            }

            set
            {
                this.rbtnLanguage2.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the items for the language combo box.
        /// </summary>
        public string[] LanguageComboBox
        {
            get
            {
                return this.comboBoxLanguage.Items.Cast<string>().ToArray();
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                this.comboBoxLanguage.BeginUpdate();
                // As with the detail list, clearing resets the selection to -1, so
                // LanguageComboBoxSelected has to be set afterwards. A null array leaves the
                // current items untouched.
                this.comboBoxLanguage.Items.Clear();
                this.comboBoxLanguage.Items.AddRange(value);
                this.comboBoxLanguage.EndUpdate();
            }
        }

        /// <summary>
        /// Gets or sets the selected language combo box index.
        /// </summary>
        public int LanguageComboBoxSelected
        {
            get
            {
                return this.comboBoxLanguage.SelectedIndex;
            }

            set
            {
                // A SelectedIndex value of -1 can be used to deselect any selected item.
                if (value <= -1 || value >= this.comboBoxLanguage.Items.Count)
                {
                    // The same range rule applies as for the detail list: only 0 to Count - 1 is
                    // accepted, and -1 cannot be used to deselect.
                    return;
                }

                this.comboBoxLanguage.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selected language combo box is enabled.
        /// </summary>
        public bool LanguageComboBoxEnabled
        {
            get
            {
                return this.comboBoxLanguage.Enabled;
            }

            set
            {
                this.comboBoxLanguage.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the show progress text.
        /// </summary>
        public string ShowProgressCheckBoxText
        {
            get
            {
                return this.checkBox_showprogress.Text;
            }

            set
            {
                this.checkBox_showprogress.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the progress bar checkbox is checked.
        /// </summary>
        public bool ShowProgressCheckBoxChecked
        {
            get
            {
                return this.checkBox_showprogress.Checked;
            }

            set
            {
                this.checkBox_showprogress.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the use graphics server text.
        /// </summary>
        public string UseGraphicsCheckBoxText
        {
            get
            {
                return this.checkBox_usegraphics.Text;
            }

            set
            {
                this.checkBox_usegraphics.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the graphics server checkbox is checked.
        /// </summary>
        public bool UseGraphicsCheckBoxChecked
        {
            get
            {
                return this.checkBox_usegraphics.Checked;
            }

            set
            {
                this.checkBox_usegraphics.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the class kit license text.
        /// </summary>
        public string ClassKitLicenseCheckBoxText
        {
            get
            {
                return this.checkBox_ckl.Text;
            }

            set
            {
                this.checkBox_ckl.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the class kit license checkbox is checked.
        /// </summary>
        public bool ClassKitLicenseCheckBoxChecked
        {
            get
            {
                return this.checkBox_ckl.Checked;
            }

            set
            {
                this.checkBox_ckl.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the ok button text.
        /// </summary>
        public string OkButton
        {
            get
            {
                return this.btn_ok.Text;
            }

            set
            {
                this.btn_ok.Text = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }

        /// <summary>
        /// Gets or sets the cancel button text.
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                return this.btn_cancel.Text;
            }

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
            get
            {
                return this.Icon;
            }

            set
            {
                // A form icon cannot be null. The form will throw an exception if this action is attempted
                if (value == null)
                {
                    return;
                }

                this.Icon = value;
            }
        }

        /// <summary>
        /// Gets or sets the scaling track bar.
        /// </summary>
        public int ScalingTrackBar
        {
            get
            {
                return this.trackBar_scaling.Value;
            }

            set
            {
                // The designer range is 25 to 100, starting at 65. Out-of-range input is ignored
                // rather than clamped, because TrackBar.Value throws ArgumentException outside
                // Minimum to Maximum. For example, 20 leaves the bar where it was.
                if (value < this.trackBar_scaling.Minimum || value > this.trackBar_scaling.Maximum)
                {
                    return;
                }

                this.trackBar_scaling.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the track bar is enabled.
        /// </summary>
        public bool ScalingTrackBarEnabled
        {
            get
            {
                return this.trackBar_scaling.Enabled;
            }

            set
            {
                this.trackBar_scaling.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the flag indicating whether the form has been initialised.
        /// </summary>
        public bool Initialised
        {
            // Nothing in this form reads or writes this flag.
            get; set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the automatic parameter update checkbox is checked.
        /// </summary>
        public bool AutomaticParameterUpdateCheckBoxChecked
        {
            get
            {
                return this.automaticParameterUpdateCheckBox.Checked;
            }
            set
            {
                this.automaticParameterUpdateCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the automatic parameter update checkbox text.
        /// </summary>
        public string AutomaticParameterUpdateCheckBoxText
        {
            get
            {
                return this.automaticParameterUpdateCheckBox.Text;
            }
            set
            {
                this.automaticParameterUpdateCheckBox.Text = value;
            }
        }
    }
}
