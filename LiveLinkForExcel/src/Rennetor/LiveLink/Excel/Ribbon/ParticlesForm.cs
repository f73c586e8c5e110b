/*
 * Links the particle dialog to ParticlesFormController through IParticlesView. Data set changes,
 * the expression check box and OK go to the controller, and the controller reads and writes the
 * choices through the properties. The expression box starts disabled, and ExpressionEnabled lets
 * the controller turn it on. Cancel closes through the button's DialogResult without calling the
 * controller.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  /// <summary>
  /// The particle evaluation dialog (results_particle): the particle data set, what to evaluate
  /// (positions, velocities, an expression) and how many particles.
  /// </summary>
  public partial class ParticlesForm : Form, IParticlesView
  {
    private readonly ParticlesFormController _Controller;

    public ParticlesForm(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      InitializeComponent();
      // Any SelectedIndexChanged that the controller's constructor raised was skipped by the null
      // check, so the next line runs that step once the field is set.
      _Controller = new ParticlesFormController(this, command);
      // The count of the data set shown, which OK needs.
      _Controller.OnParticlesDatasetChanged();
    }

    private void combo_dataset_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Guarded because the combo can change while _Controller is still unassigned.
      if (_Controller != null) _Controller.OnParticlesDatasetChanged();
    }

    private void check_expression_CheckedChanged(object sender, EventArgs e)
    {
      if (_Controller != null) _Controller.OnExpressionChecked();
    }

    private void btn_ok_Click(object sender, EventArgs e)
    {
      // If OnOkClick throws, the result is not set and the dialog stays open.
      _Controller.OnOkClick();
      DialogResult = DialogResult.OK;
      Close();
    }

    public string OkButton { get { return btn_ok.Text; } set { btn_ok.Text = value ?? string.Empty; } }

    public string CancelButtonText { get { return btn_cancel.Text; } set { btn_cancel.Text = value ?? string.Empty; } }

    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    public string EvaluateGroupBox { get { return group_evaluate.Text; } set { group_evaluate.Text = value ?? string.Empty; } }

    public string LimitGroupBox { get { return group_limit.Text; } set { group_limit.Text = value ?? string.Empty; } }

    public string InfoLabel { get { return label_info.Text; } set { label_info.Text = value ?? string.Empty; } }

    public string ParticleNumberLabel { get { return label_number.Text; } set { label_number.Text = value ?? string.Empty; } }

    public string DataSetLabel { get { return label_dataset.Text; } set { label_dataset.Text = value ?? string.Empty; } }

    public string[] DataSetComboBox
    {
      get { return combo_dataset.Items.Cast<string>().ToArray(); }
      set
      {
        combo_dataset.Items.Clear();
        if (value != null) combo_dataset.Items.AddRange(value);
      }
    }

    /// <summary>
    /// Unlike the combo setter in MaterialsDialog, the index is passed on unchecked, so a value
    /// past the last item throws ArgumentOutOfRangeException from the ComboBox. A changed index
    /// raises SelectedIndexChanged and so OnParticlesDatasetChanged.
    /// </summary>
    public int DataSetSelected { get { return combo_dataset.SelectedIndex; } set { combo_dataset.SelectedIndex = value; } }

    public bool DataSetEnabled { get { return combo_dataset.Enabled; } set { combo_dataset.Enabled = value; } }

    public string ParticlesTotalText { get { return label_total.Text; } set { label_total.Text = value ?? string.Empty; } }

    /// <summary>
    /// A plain stored number, not tied to label_total. ParticlesTotalText sets the label
    /// separately, and nothing here keeps the two in step.
    /// </summary>
    public int ParticlesTotal { get; set; }

    public string ExpressionText { get { return text_expression.Text; } set { text_expression.Text = value ?? string.Empty; } }

    public bool ExpressionEnabled { get { return text_expression.Enabled; } set { text_expression.Enabled = value; } }

    /// <summary>
    /// Returned exactly as typed; this form does no number parsing or range check.
    /// </summary>
    public string ParticlesEvaluationLimit { get { return text_limit.Text; } set { text_limit.Text = value ?? string.Empty; } }

    public string CheckPosition { get { return check_position.Text; } set { check_position.Text = value ?? string.Empty; } }

    public bool PositionChecked { get { return check_position.Checked; } set { check_position.Checked = value; } }

    public string CheckVelocity { get { return check_velocity.Text; } set { check_velocity.Text = value ?? string.Empty; } }

    public bool VelocityChecked { get { return check_velocity.Checked; } set { check_velocity.Checked = value; } }

    public string CheckExpression { get { return check_expression.Text; } set { check_expression.Text = value ?? string.Empty; } }

    /// <summary>
    /// Setting a different value raises CheckedChanged, which forwards to OnExpressionChecked.
    /// </summary>
    public bool ExpressionChecked { get { return check_expression.Checked; } set { check_expression.Checked = value; } }
  }
}
