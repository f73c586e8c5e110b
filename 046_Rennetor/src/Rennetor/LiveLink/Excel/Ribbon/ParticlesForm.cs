// The particle evaluation dialog (results_particle) (missing from the sources): minimal, the view state the controller binds kept in
// properties, with the buttons; issue 12 lays out its controls.
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public partial class ParticlesForm : Form, IParticlesView
  {
    private readonly ParticlesFormController _Controller;
    private readonly Button btn_ok = new Button { Text = "OK", Location = new Point(116, 227), Size = new Size(75, 23) };
    private readonly Button btn_cancel = new Button { Text = "Cancel", Location = new Point(197, 227), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };

    public ParticlesForm(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      ClientSize = new Size(284, 262);
      Controls.Add(btn_ok);
      Controls.Add(btn_cancel);
      CancelButton = btn_cancel;
      btn_ok.Click += btn_ok_Click;
      AcceptButton = btn_ok;
      _Controller = new ParticlesFormController(this, command);
    }

    private void btn_ok_Click(object sender, EventArgs e)
    {
      _Controller.OnOkClick();
      DialogResult = DialogResult.OK;
      Close();
    }

    public string OkButton { get; set; }

    public string CancelButtonText { get; set; }

    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    public string EvaluateGroupBox { get; set; }

    public string LimitGroupBox { get; set; }

    public string InfoLabel { get; set; }

    public string ParticleNumberLabel { get; set; }

    public string DataSetLabel { get; set; }

    public string[] DataSetComboBox { get; set; }

    public Int32 DataSetSelected { get; set; }

    public Boolean DataSetEnabled { get; set; }

    public string ParticlesTotalText { get; set; }

    public Int32 ParticlesTotal { get; set; }

    public string ExpressionText { get; set; }

    public Boolean ExpressionEnabled { get; set; }

    public string ParticlesEvaluationLimit { get; set; }

    public string CheckPosition { get; set; }

    public Boolean PositionChecked { get; set; }

    public string CheckVelocity { get; set; }

    public Boolean VelocityChecked { get; set; }

    public string CheckExpression { get; set; }

    public Boolean ExpressionChecked { get; set; }
  }
}
