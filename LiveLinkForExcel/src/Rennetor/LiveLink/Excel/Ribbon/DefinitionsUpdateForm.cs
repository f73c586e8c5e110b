/*
 * Dialog that lets the user pick several parameter ranges from a multi-select list and tick
 * whether variable and function definitions are updated as well. The form acts as a passive view.
 * The constructor builds a DefinitionsUpdateController around it and the command, every button,
 * list and checkbox event is forwarded to that controller, and the dialog's state is exposed to it
 * through the IDefinitionsUpdateView properties. The dialog's screen position is read from the
 * controller's DialogLocation on load and written back to it on close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public partial class DefinitionsUpdateForm : Form, IDefinitionsUpdateView
    {
        private readonly DefinitionsUpdateController _Controller;

        public DefinitionsUpdateForm(IDefinitionsUpdateSelector command)
        {
            if (command == null)
            { throw new ArgumentNullException("command"); }

            InitializeComponent();
            _Controller = new DefinitionsUpdateController(this, command);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (_Controller != null)
            {
                _Controller.OnOkButtonClick();
            }

            // OK is set before Close so a ShowDialog caller gets OK. Closing then also runs
            // ParameterUpdateForm_FormClosing, which calls OnCancelButtonClick after
            // OnOkButtonClick.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (_Controller != null)
            {
                _Controller.OnCancelButtonClick();
            }

            // No DialogResult is set here. Close also raises FormClosing, which calls
            // OnCancelButtonClick again.
            this.Close();
        }

        private void ParamRangesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Controller != null)
            {
                _Controller.OnListBoxSelectedIndexChanged();
            }
        }

        /// <summary>
        /// Fires for user clicks and also when UpdateVariableDefinitions is assigned a different
        /// value, since setting Checked raises CheckedChanged.
        /// </summary>
        private void UpdateVariableDefintionsCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (_Controller != null)
            {
                _Controller.OnUpdateUpdateVariableDefintionsCheckbox();
            }
        }

        private void UpdateFunctionDefinitionsCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (_Controller != null)
            {
                _Controller.OnUpdateUpdateFunctionDefintionsCheckbox();
            }
        }

        #region IDefinitionsUpdateView Members

        public string Title
        {
            get { return this.Text; }
            // Only null is replaced; whitespace titles are kept, unlike ParameterRangesLabel,
            // which blanks them.
            set { this.Text = value ?? string.Empty; }
        }

        public string ParameterRangesLabel
        {
            get { return paramRangesGroupBox.Text; }
            set { paramRangesGroupBox.Text = (string.IsNullOrWhiteSpace(value)) ? string.Empty : value; }
        }

        public string OkButtonText
        {
            get { return this.OkButton.Text; }
            set { this.OkButton.Text = value ?? string.Empty; }
        }

        public string CancelButtonText
        {
            get { return this.CancelBtn.Text; }
            set { this.CancelBtn.Text = value ?? string.Empty; }
        }

        public string[] ParamRanges
        {
            // The cast holds because items only enter the list as strings, through the setter
            // below.
            get { return this.ParamRangesListBox.Items.Cast<string>().ToArray(); }
            set
            {
                // An empty array leaves the current items in place. A non-empty one replaces them
                // all inside BeginUpdate/EndUpdate, so the list repaints once.
                if (value.Length > 0)
                {
                    this.ParamRangesListBox.BeginUpdate();
                    this.ParamRangesListBox.Items.Clear();
                    this.ParamRangesListBox.Items.AddRange(value);
                    this.ParamRangesListBox.EndUpdate();
                }
            }
        }

        public int[] ParamRangesSelected
        {
            get { return this.ParamRangesListBox.SelectedIndices.Cast<int>().ToArray(); }
            set
            {
                // Null, or a list with no items, leaves the selection as it is. Otherwise the old
                // selection is cleared and each index is selected; for example, {0, 2} on three
                // items selects the first and third. An index outside the item range makes
                // SetSelected throw ArgumentOutOfRangeException.
                if ((null != value) && (this.ParamRangesListBox.Items.Count > 0))
                {
                    this.ParamRangesListBox.BeginUpdate();
                    this.ParamRangesListBox.SelectedItems.Clear();
                    foreach (int paramRangeIndex in value)
                    {
                        // Each call can raise SelectedIndexChanged, which reaches the controller
                        // through ParamRangesListBox_SelectedIndexChanged.
                        this.ParamRangesListBox.SetSelected(paramRangeIndex, true);
                    }
                    this.ParamRangesListBox.EndUpdate();
                }
            }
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

        public string ParamtersTooltip
        {
            get { return this.updateToolTip.GetToolTip(this.ParamRangesListBox); }
            set
            {
                string tooltip = value ?? string.Empty;
                // This tooltip is attached to the list box itself, while the variable and function
                // tooltips below attach to their group boxes.
                this.updateToolTip.SetToolTip(this.ParamRangesListBox, tooltip);
            }
        }

        public bool UpdateVariableDefinitions
            { get { return this.UpdateVariableDefintionsCheckbox.Checked; } set { this.UpdateVariableDefintionsCheckbox.Checked = value; } }

        /// <summary>
        /// Unlike the other label setters, this one passes the value through unchanged, including
        /// null.
        /// </summary>
        public string VariableDefinitionsLabel
            { get { return variablesGroupBox.Text; } set { variablesGroupBox.Text = value; } }

        public string UpdateVariableDefinitionsText
            { get { return UpdateVariableDefintionsCheckbox.Text; } set { UpdateVariableDefintionsCheckbox.Text = value ?? string.Empty; } }

        public bool UpdateVariableDefinitionsEnabled
            { get { return UpdateVariableDefintionsCheckbox.Enabled; } set { UpdateVariableDefintionsCheckbox.Enabled = value; } }

        public string VariablesTooltip
        {
            get { return this.updateToolTip.GetToolTip(this.variablesGroupBox); }
            set
            {
                string tooltip = value ?? string.Empty;
                this.updateToolTip.SetToolTip(this.variablesGroupBox, tooltip);
            }
        }

        public bool UpdateFunctionDefinitions
            { get { return this.UpdateFunctionDefinitionsCheckbox.Checked; } set { this.UpdateFunctionDefinitionsCheckbox.Checked = value; } }

        public string FunctionDefinitionsLabel
            { get { return functionsGroupBox.Text; } set { functionsGroupBox.Text = value; } }

        public string UpdateFunctionDefinitionsText
            { get { return UpdateFunctionDefinitionsCheckbox.Text; } set { UpdateFunctionDefinitionsCheckbox.Text = value ?? string.Empty; } }

        public bool UpdateFunctionDefinitionsEnabled
            { get { return UpdateFunctionDefinitionsCheckbox.Enabled; } set { UpdateFunctionDefinitionsCheckbox.Enabled = value; } }

        public string FunctionsTooltip
        {
            get { return this.updateToolTip.GetToolTip(this.functionsGroupBox); }
            set
            {
                string tooltip = value ?? string.Empty;
                this.updateToolTip.SetToolTip(this.functionsGroupBox, tooltip);
            }
        }

        #endregion

        private void ParameterUpdateForm_Load(object sender, EventArgs e)
        {
            Point location = _Controller.DialogLocation;
            // A stored point of (-1,-1) means there is no saved position, so the form keeps its
            // default start position.
            if ((location.X == -1) && (location.Y == -1))
            { return; }

            // A stored point outside the combined area of all monitors, such as one on a
            // disconnected display, is ignored so the dialog is not placed off-screen.
            if (!SystemInformation.VirtualScreen.Contains(location))
            { return; }

            Location = location;
        }

        private void ParameterUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, whether through OK or Cancel, so the last position is
            // always handed back to the controller.
            _Controller.DialogLocation = Location;

            if (_Controller != null)
            {
                _Controller.OnCancelButtonClick();
            }
        }
    }
}
