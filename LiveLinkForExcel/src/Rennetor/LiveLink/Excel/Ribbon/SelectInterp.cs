/*
 * Dialog for choosing a data set, a parameter, an expression and a cell range of coordinates, plus
 * a header checkbox; it acts as the ISelectInterpView for a SelectInterpolationController built in
 * the constructor. Control events go to the controller: data-set selection changes, the range
 * button, and OK, which runs OnOkClick before the form closes, while Cancel just closes. Text
 * setters turn null into an empty string, and list and index setters ignore empty arrays and
 * out-of-range values. The position is restored from ExcelAddinSettings and saved to it in the
 * same way as in SelectBox.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public partial class SelectInterp : Form, ISelectInterpView
  {
    private readonly IExcelAddinSettings _Settings = new ExcelAddinSettings();
    private readonly SelectInterpolationController _Controller;
    private readonly ICommand _Command;

    public SelectInterp(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      _Command = command;
      // The controller is created after InitializeComponent, so every control exists when it
      // starts using the view.
      InitializeComponent();
      _Controller = new SelectInterpolationController(this, command);
    }

    private void button_ok_Click(object sender, EventArgs e)
    {
      // DialogResult is set before OnOkClick runs; if OnOkClick throws, Close is never reached and
      // the dialog stays open.
      DialogResult = DialogResult.OK;
      _Controller.OnOkClick();
      Close();
    }

    private void button_cancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void comboBox_dataset_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The handler is attached in InitializeComponent, but _Controller is assigned only after the
      // SelectInterpolationController constructor returns. A selection change made before that,
      // for example through DataSetSelected during that constructor, arrives while _Controller is
      // still null and is skipped.
      if (_Controller != null)
        _Controller.OnDataSetSelectedIndexChanged();
    }


    private void button_range_Click(object sender, EventArgs e)
    {
      if (_Controller != null)
        _Controller.OnRangeButtonClick();
    }

    private void Form_Load(object sender, EventArgs e)
    {
      var point = _Settings.DialogLocation;
      // (-1, -1) means no saved position, so the default placement is kept.
      if (point.X == -1 && point.Y == -1)
        return;

      // Only the top-left corner has to lie inside the bounding rectangle of all monitors.
      if (!SystemInformation.VirtualScreen.Contains(point))
        return;
      Location = point;
    }

    private void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Runs on every close, so cancelling also stores the position.
      _Settings.DialogLocation = Location;
      _Settings.Save();
    }

    #region ISelectInterpView members
    public string Title
    {
      get { return Text; }
      set { Text = value ?? string.Empty; }
    }

    public string DataSetLabel
    {
      get { return label3.Text; }
      set { label3.Text = value ?? string.Empty; }
    }

    public string ParameterLabel
    {
      get { return label4.Text; }
      set { label4.Text = value ?? string.Empty; }
    }

    public string ExpressionLabel
    {
      get { return label2.Text; }
      set { label2.Text = value ?? string.Empty; }
    }

    public string CoordinatesLabel
    {
      get { return label1.Text; }
      set { label1.Text = value ?? string.Empty; }
    }

    public string OkButton
    {
      get { return button_ok.Text; }
      set { button_ok.Text = value ?? string.Empty; }
    }

    public string CancelButtonText
    {
      get { return button_cancel.Text; }
      set { button_cancel.Text = value ?? string.Empty; }
    }

    public Icon FormIcon
    {
      get { return Icon; }
      set
      {
        if (value != null) Icon = value;
      }
    }

    public string[] DataSet
    {
      get { return comboBox_dataset.Items.Cast<string>().ToArray(); }
      set
      {
        // An empty array keeps the previous items; otherwise the combo box is cleared and refilled
        // inside one update.
        if (value.Length > 0)
        {
          comboBox_dataset.BeginUpdate();
          comboBox_dataset.Items.Clear();
          comboBox_dataset.Items.AddRange(value);
          comboBox_dataset.EndUpdate();
        }
      }
    }

    public int DataSetSelected
    {
      get { return comboBox_dataset.SelectedIndex; }
      set
      {
        // With 3 items, only values 0 to 2 select something; 3 or -1 are ignored, so this setter
        // cannot clear the selection.
        if ((value > -1) && (value < comboBox_dataset.Items.Count))
          comboBox_dataset.SelectedIndex = value;
      }
    }

    public bool DataSetEnabled
    {
      get { return comboBox_dataset.Enabled; }
      set { comboBox_dataset.Enabled = value; }
    }

    /// <summary>
    /// SelectRange, InterpolationText and Range are plain stored values not bound to any control;
    /// the range shown in the text box is SelectRangeText.
    /// </summary>
    public string SelectRange { get; set; }

    public string SelectRangeText
    {
      get { return text_range.Text; }
      set { text_range.Text = value ?? string.Empty; }
    }

    public string InterpolationText { get; set; }

    public string Expression
    {
      get { return text_expr.Text; }
      set { text_expr.Text = value ?? string.Empty; }
    }

    public string Range { get; set; }

    public string[] ParamSet
    {
      get { return comboBox_param.Items.Cast<string>().ToArray(); }
      set
      {
        if (value.Length > 0)
        {
          comboBox_param.BeginUpdate();
          comboBox_param.Items.Clear();
          comboBox_param.Items.AddRange(value);
          comboBox_param.EndUpdate();
        }
      }
    }

    public int ParamSetSelected
    {
      get { return comboBox_param.SelectedIndex; }
      set
      {
        if ((value > -1) && (value < comboBox_param.Items.Count))
          comboBox_param.SelectedIndex = value;
      }
    }

    public bool ParamSetEnabled
    {
      get { return comboBox_param.Enabled; }
      set { comboBox_param.Enabled = value; }
    }

    /// <summary>
    /// Plain stored value, not tied to either combo box.
    /// </summary>
    public string CurrentDataSet { get; set; }
    public bool IncludeHeader
    {
      get
      {
        return IncludeHeaderCheckbox.Checked;
      }
      set
      {
        IncludeHeaderCheckbox.Checked = value;
      }
    }

    /// <summary>
    /// The designer sets the caption to "checkBox1", so the real text has to come through this
    /// setter.
    /// </summary>
    public string IncludeHeaderCheckboxText
    {
      get { return IncludeHeaderCheckbox.Text; }
      set { IncludeHeaderCheckbox.Text = value ?? string.Empty; }
    }

    #endregion
  }
}
