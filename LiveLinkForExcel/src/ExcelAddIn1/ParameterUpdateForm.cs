/*
 * Implements the dialog's view. The form hands itself and the given selector to a
 * ParameterUpdateController and forwards each button, radio button, checkbox and list selection
 * event to it. Its controls are exposed through the IParameterUpdateView properties below. On load
 * it restores the dialog position from saved settings, and it saves that position on every close.
 * A flag set by the OK and Cancel handlers keeps FormClosing from sending a second cancel
 * notification after those buttons, while other ways of closing still notify the controller once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ExcelAddIn1
{
    public partial class ParameterUpdateForm : Form, IParameterUpdateView
    {
        /// <summary>
        /// Assigned only after InitializeComponent has wired the event handlers, so each handler
        /// checks it for null before use.
        /// </summary>
        readonly ParameterUpdateController _Controller;

        readonly IExcelAddinSettings _Settings;

        /// <summary>
        /// True only between an OK or Cancel click and the FormClosing it triggers; FormClosing
        /// resets it so the next close is judged afresh.
        /// </summary>
        bool _ButtonHandledClose;

        /// <summary>
        /// Throws ArgumentNullException for a null selector; otherwise builds the controls first,
        /// then the controller with this form as its view, then the settings store read on Load.
        /// </summary>
        public ParameterUpdateForm(IParameterUpdateSelector command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            InitializeComponent();

            _Controller = new ParameterUpdateController(this, command);
            _Settings = new ExcelAddinSettings();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (_Controller != null)
            {
                _Controller.OnOkButtonClick();
            }

            // Only OK sets DialogResult; the Cancel handler leaves it as it is.
            DialogResult = DialogResult.OK;
            // Set before Close because Close raises FormClosing, which reads this flag to skip its
            // own cancel notification.
            _ButtonHandledClose = true;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (_Controller != null)
            {
                _Controller.OnCancelButtonClick();
            }

            _ButtonHandledClose = true;
            Close();
        }

        private void UpdateWithSelectedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (_Controller != null)
            {
                _Controller.OnUpdateWithSelectedCheckChanged();
            }
        }

        private void ParamRangesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Controller != null)
            {
                _Controller.OnListBoxSelectedIndexChanged();
            }
        }

        private void UpdateOtherDefinitionTypesCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (_Controller != null)
            {
                _Controller.OnUpdateOtherDefinitionTypesCheckbox();
            }
        }

        private void ParameterUpdateForm_Load(object sender, EventArgs e)
        {
            // A stored position of (-1, -1) means no position has been saved yet.
            var oldLocation = _Settings.DialogLocation;

            if (oldLocation.X == -1 && oldLocation.Y == -1)
            {
                // Default value. No need to restore
                return;
            }

            // VirtualScreen bounds all monitors together, and only the top-left point is tested; a
            // saved (5000, 100) on a single 1920-wide screen is ignored and the default position
            // is kept.
            if (!SystemInformation.VirtualScreen.Contains(oldLocation))
            {
                // don't set the location outside of the bounds of the monitors
                return;
            }

            Location = oldLocation;
        }

        private void ParameterUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every close, including OK, Cancel and the title-bar close button, so the
            // last position is always persisted.
            _Settings.DialogLocation = Location;
            _Settings.Save();

            // This is also reached after OkButton_Click and CancelButton_Click, which have
            // already notified the controller, so only other close paths cancel here.
            if (_Controller != null && !_ButtonHandledClose)
            {
                _Controller.OnCancelButtonClick();
            }
            _ButtonHandledClose = false;
        }

        #region IParameterUpdateView

        /// <summary>
        /// Like the other text properties below, assigning null stores an empty string.
        /// </summary>
        public string Title
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value ?? string.Empty;
            }
        }

        public string OkButtonText 
        { 
            get
            {
                return OkButton.Text;
            }
            set
            {
                OkButton.Text = value ?? string.Empty;
            }
        }

        public string CancelButtonText 
        { 
            get
            {
                return CancelBtn.Text;
            }
            set
            {
                CancelBtn.Text = value ?? string.Empty;
            }
        }

        public string[] ParamRanges
        {
            get
            {
                // Casts each item to string; the setter only ever adds strings.
                return ParamRangesListBox.Items.Cast<string>().ToArray();
            }
            set
            {
                // An empty array leaves the current items unchanged rather than clearing the list;
                // BeginUpdate and EndUpdate suppress repainting while it is cleared and refilled.
                if (value.Length > 0)
                {
                    ParamRangesListBox.BeginUpdate();
                    ParamRangesListBox.Items.Clear();
                    ParamRangesListBox.Items.AddRange(value);
                    ParamRangesListBox.EndUpdate();
                }
            }
        }

        public int[] ParamRangesSelected
        {
            get
            {
                return ParamRangesListBox.SelectedIndices.Cast<int>().ToArray();
            }
            set
            {
                // Null leaves the selection unchanged; otherwise it is replaced, and each index
                // must be below the item count or SetSelected throws ArgumentOutOfRangeException.
                if (value != null)
                {
                    ParamRangesListBox.BeginUpdate();
                    // Clearing and each SetSelected can raise SelectedIndexChanged, which reaches
                    // the controller's list handler.
                    ParamRangesListBox.SelectedItems.Clear();
                    foreach (var i in value)
                    {
                        ParamRangesListBox.SetSelected(i, true);
                    }
                    ParamRangesListBox.EndUpdate();
                }
            }
        }

        public bool ParamRangesEnabled
        {
            get
            {
                return ParamRangesListBox.Enabled;
            }
            set
            {
                ParamRangesListBox.Enabled = value;
            }
        }

        public Icon FormIcon 
        { 
            get
            {
                return Icon;
            }
            set
            {
                // Null is ignored, so the form keeps its current icon.
                if (value != null)
                {
                    Icon = value;
                }
            }
        }

        public string Warning
        {
            get
            {
                return WarningLabel.Text;
            }
            set
            {
                WarningLabel.Text = value ?? string.Empty;
            }
        }

        public string UpdateActionGroupBoxText
        {
            get
            {
                return UpdateActionGroupBox.Text;
            }
            set
            {
                UpdateActionGroupBox.Text = value  ?? string.Empty; 
            }
        }

        public string UpdateAllRadioButtonText
        {
            get
            {
                return UpdateAllRadioButton.Text;
            }
            set
            {
                UpdateAllRadioButton.Text = value ?? string.Empty;
            }
        }

        public string UpdateWithSelectedRadioButtonText
        {
            get
            {
                return UpdateWithSelectedRadioButton.Text;
            }
            set
            {
                UpdateWithSelectedRadioButton.Text = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Both radio buttons share one group box, so checking one unchecks the other; changes to
        /// the second one raise CheckedChanged and reach the controller.
        /// </summary>
        public bool UpdateAllSelected
        {
            get
            {
                return UpdateAllRadioButton.Checked;
            }
            set
            {
                UpdateAllRadioButton.Checked = value;
            }
        }

        public bool UpdateWithSelectedSelected
        {
            get
            {
                return UpdateWithSelectedRadioButton.Checked;
            }
            set
            {
                UpdateWithSelectedRadioButton.Checked = value;
            }
        }

        public bool UpdateOtherDefinitionTypes
        {
            get
            {
                return UpdateOtherDefinitionTypesCheckbox.Checked;
            }
            set
            {
                // Assigning a different value raises CheckedChanged, which forwards to the
                // controller just as a click would.
                UpdateOtherDefinitionTypesCheckbox.Checked = value;
            }
        }

        public string UpdateOtherDefinitionTypesText   
        {
            get
            {
                return UpdateOtherDefinitionTypesCheckbox.Text;
            }
            set
            {
                UpdateOtherDefinitionTypesCheckbox.Text = value ?? string.Empty;
            }
        }

        public bool UpdateOtherDefinitionTypesEnabled
        {
            get
            {
                return UpdateOtherDefinitionTypesCheckbox.Enabled;
            }
            set
            {
                UpdateOtherDefinitionTypesCheckbox.Enabled = value;
            }
        }

        #endregion IParameterUpdateView
    }
}
