/*
 * A Windows Forms dialog for picking plot settings: a plot group name, a data set, a parameter
 * value and a plot type. It implements IPlotSettingsView as thin properties over its controls, and
 * the PlotSettingsController built in the constructor works through that view. The controller is
 * told when OK is clicked and when the parameter selection changes. The dialog itself sets
 * DialogResult and closes. Its screen position is restored from an ExcelAddinSettings instance on
 * load, and it is written back and saved whenever the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class PlotSettingsDialog : Form, IPlotSettingsView
    {
        /// <summary>
        /// Throws before any controls exist if command is null. InitializeComponent runs first, so
        /// the controller receives a view whose properties already have controls behind them.
        /// </summary>
        public PlotSettingsDialog(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            this.InitializeComponent();
            this._Controller = new PlotSettingsController(this, command);
        }

        #region Properties

        /// <summary>
        /// Like the other string setters below, this stores a null value as an empty string.
        /// </summary>
        public string Title
        {
            get { return Text; }
            set { Text = value ?? string.Empty; }
        }

        public Icon FormIcon
        {
            get { return Icon; }
            // A null icon is ignored, so the icon loaded from resources in InitializeComponent
            // stays.
            set
            {
                if (value != null)
                {
                    Icon = value;
                }
            }
        }

        public string PlotGroupInfoText
        {
            get { return groupBox1.Text; }
            set { groupBox1.Text = value ?? string.Empty; }
        }

        public string PlotGroupSettingsText
        {
            get { return groupBox2.Text; }
            set { groupBox2.Text = value ?? string.Empty; }
        }

        public string PlotGroupLabel
        {
            get { return label1.Text; }
            set { label1.Text = value ?? string.Empty; }
        }

        public string DataSetLabel
        {
            get { return label2.Text; }
            set { label2.Text = value ?? string.Empty; }
        }

        public string ParameterValueLabel
        {
            get { return label_param.Text; }
            set { label_param.Text = value ?? string.Empty; }
        }

        public string PlotTypeLabel
        {
            get { return label_p.Text; }
            set { label_p.Text = value ?? string.Empty; }
        }

        public bool PlotTypeLabelVisible
        {
            get { return label_p.Visible; }
            set { label_p.Visible = value; }
        }

        public bool PlotTypeLabelEnabled
        {
            get { return label_p.Enabled; }
            set { label_p.Enabled = value; }
        }

        public string PlotButton
        {
            get { return button_ok.Text; }
            set { button_ok.Text = value ?? string.Empty; }
        }

        public string CloseButton
        {
            get { return button_cancel.Text; }
            set { button_cancel.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The getter casts every item to string. The setter leaves the existing items as they are
        /// when given an empty array, and a null array throws on value.Length.
        /// </summary>
        public string[] Parameters
        {
            get
            {
                return comboBox_param.Items.Cast<string>().ToArray();
            }
            set
            {
                if (value.Length > 0)
                {
                    // BeginUpdate and EndUpdate stop the list from redrawing while it is cleared
                    // and refilled.
                    comboBox_param.BeginUpdate();

                    comboBox_param.Items.Clear();
                    comboBox_param.Items.AddRange(value);

                    comboBox_param.EndUpdate();
                }
            }
        }

        public bool ParametersEnabled
        {
            get { return comboBox_param.Enabled; }
            set { comboBox_param.Enabled = value; }
        }

        /// <summary>
        /// Any index outside 0 to Count - 1 is ignored, including -1, so this property cannot clear
        /// the selection. With 3 items, setting 3 leaves the current selection unchanged.
        /// </summary>
        public int ParametersSelected
        {
            get { return comboBox_param.SelectedIndex; }
            set
            {
                if (value > -1 && value < comboBox_param.Items.Count)
                {
                    comboBox_param.SelectedIndex = value;
                }
            }
        }

        public string PlotGroupTextBox
        {
            get { return textBox_pg.Text; }
            set { textBox_pg.Text = value ?? string.Empty; }
        }

        public bool PlotGroupTextBoxEnabled
        {
            get { return textBox_pg.Enabled; }
            set { textBox_pg.Enabled = value; }
        }
        
        public string DataSetText
        {
            get { return textBox_dataset.Text; }
            set { textBox_dataset.Text = value ?? string.Empty; }
        }

        public bool DataSetEnabled
        {
            get { return textBox_dataset.Enabled; }
            set { textBox_dataset.Enabled = value; }
        }

        /// <summary>
        /// Same rules as Parameters: an empty array keeps the old items and a null array throws.
        /// </summary>
        public string[] PlotTypeData
        {
            get
            {
                return comboBox_p.Items.Cast<string>().ToArray();
            }
            set
            {
                if (value.Length > 0)
                {
                    comboBox_p.BeginUpdate();

                    comboBox_p.Items.Clear();
                    comboBox_p.Items.AddRange(value);

                    comboBox_p.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Like ParametersSelected, an out-of-range value, such as 2 with two items, is ignored.
        /// </summary>
        public int PlotTypeSelected
        {
            get { return comboBox_p.SelectedIndex; }
            set
            {
                if (value > -1 && value < comboBox_p.Items.Count)
                {
                    comboBox_p.SelectedIndex = value;
                }
            }
        }

        public bool PlotTypeEnabled
        {
            get { return comboBox_p.Enabled; }
            set { comboBox_p.Enabled = value; }
        }

        public bool PlotTypeVisible
        {
            get { return comboBox_p.Visible; }
            set { comboBox_p.Visible = value; }
        }
        #endregion

        #region Form events

        /// <summary>
        /// OnOkClick runs before the result is set. If it throws, Close is never reached and the
        /// dialog stays open.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            this._Controller.OnOkClick();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void comboBox_param_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Events raised before the constructor assigns _Controller, such as during
            // InitializeComponent, are skipped.
            if (this._Controller != null)
            {
                this._Controller.OnParametersSelectedIndexChanged();
            }
        }

        private void PlotSettings_Load(object sender, EventArgs e)
        {
            // A stored (-1, -1) is treated as no saved position, so the default placement is kept.
            Point point = this._Settings.DialogLocation;
            if (point.X == -1 && point.Y == -1)
            {
                return;
            }

            // Only the top-left point is tested. A position that lies on no current screen, for
            // example after a monitor is removed, is ignored so the dialog does not open out of
            // sight.
            if (!SystemInformation.VirtualScreen.Contains(point))
            {
                return;
            }

            Location = point;
        }

        private void PlotSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, whether by OK, Cancel or Escape, so the last position is
            // always what gets saved.
            this._Settings.DialogLocation = Location;
            this._Settings.Save();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Only the components container is disposed here. The base Form disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// OK is the AcceptButton, so Enter runs button_ok_Click, and Cancel is the CancelButton,
        /// so Escape runs button_cancel_Click. The plot type label reads "Time:" until
        /// PlotTypeLabel is set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PlotSettingsDialog));
            this.groupBox1 = new GroupBox();
            this.textBox_dataset = new TextBox();
            this.label2 = new Label();
            this.textBox_pg = new TextBox();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.comboBox_param = new ComboBox();
            this.comboBox_p = new ComboBox();
            this.label_param = new Label();
            this.label_p = new Label();
            this.button_cancel = new Button();
            this.button_ok = new Button();
            this.eventLog1 = new System.Diagnostics.EventLog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((ISupportInitialize)this.eventLog1).BeginInit();
            this.SuspendLayout();

            // groupBox1
            this.groupBox1.Controls.Add(this.textBox_dataset);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_pg);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(362, 81);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Plot Group Information";

            // textBox_dataset
            this.textBox_dataset.Location = new Point(128, 45);
            this.textBox_dataset.Name = "textBox_dataset";
            this.textBox_dataset.Size = new Size(153, 20);
            this.textBox_dataset.TabIndex = 1;

            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(50, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Data set:";

            // textBox_pg
            this.textBox_pg.Location = new Point(128, 19);
            this.textBox_pg.Name = "textBox_pg";
            this.textBox_pg.Size = new Size(153, 20);
            this.textBox_pg.TabIndex = 1;

            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Plot Group:";

            // groupBox2
            this.groupBox2.Controls.Add(this.comboBox_param);
            this.groupBox2.Controls.Add(this.comboBox_p);
            this.groupBox2.Controls.Add(this.label_param);
            this.groupBox2.Controls.Add(this.label_p);
            this.groupBox2.Location = new Point(12, 99);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(362, 85);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Plot Group Settings";

            // comboBox_param
            this.comboBox_param.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_param.FormattingEnabled = true;
            this.comboBox_param.Location = new Point(128, 22);
            this.comboBox_param.Name = "comboBox_param";
            this.comboBox_param.Size = new Size(228, 21);
            this.comboBox_param.TabIndex = 1;
            this.comboBox_param.SelectedIndexChanged += new EventHandler(this.comboBox_param_SelectedIndexChanged);

            // comboBox_p
            this.comboBox_p.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_p.FormattingEnabled = true;
            this.comboBox_p.Location = new Point(128, 49);
            this.comboBox_p.Name = "comboBox_p";
            this.comboBox_p.Size = new Size(228, 21);
            this.comboBox_p.TabIndex = 1;

            // label_param
            this.label_param.AutoSize = true;
            this.label_param.Location = new Point(6, 25);
            this.label_param.Name = "label_param";
            this.label_param.Size = new Size(87, 13);
            this.label_param.TabIndex = 0;
            this.label_param.Text = "Parameter value:";

            // label_p
            this.label_p.AutoSize = true;
            this.label_p.Location = new Point(6, 52);
            this.label_p.Name = "label_p";
            this.label_p.Size = new Size(33, 13);
            this.label_p.TabIndex = 0;
            this.label_p.Text = "Time:";

            // button_cancel
            this.button_cancel.AutoSize = true;
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(299, 207);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new EventHandler(this.button_cancel_Click);

            // button_ok
            this.button_ok.AutoSize = true;
            this.button_ok.Location = new Point(218, 207);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);

            // eventLog1
            this.eventLog1.SynchronizingObject = this;

            // PlotSettings
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new Size(386, 242);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlotSettings";
            this.Text = "Plot Settings";
            this.FormClosing += new FormClosingEventHandler(this.PlotSettings_FormClosing);
            this.Load += new EventHandler(this.PlotSettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((ISupportInitialize)this.eventLog1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Private variables

        /// <summary>
        /// Assigned once in the constructor after InitializeComponent, which is why the selection
        /// handler checks it for null.
        /// </summary>
        private readonly PlotSettingsController _Controller;
        /// <summary>
        /// Field initializers run before the constructor body, so these settings are ready for the
        /// Load and FormClosing handlers.
        /// </summary>
        private readonly IExcelAddinSettings _Settings = new ExcelAddinSettings();

        private IContainer components;
        private GroupBox groupBox1;
        private TextBox textBox_dataset;
        private Label label2;
        private TextBox textBox_pg;
        private Label label1;
        private GroupBox groupBox2;
        private Button button_cancel;
        private Button button_ok;
        private ComboBox comboBox_p;
        private Label label_param;
        private Label label_p;
        private System.Diagnostics.EventLog eventLog1;
        private ComboBox comboBox_param;

        #endregion
    }
}
