// The parameter sweep dialog (study_sweep) (missing from the sources): minimal, the view state the controller binds kept in
// properties, with the buttons; issue 12 lays out its controls.
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public partial class Sweep : Form, ISweepView
  {
    private readonly SweepController _Controller;
    private readonly Button btn_ok = new Button { Text = "OK", Location = new Point(116, 227), Size = new Size(75, 23) };
    private readonly Button btn_cancel = new Button { Text = "Cancel", Location = new Point(197, 227), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };

    public Sweep(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      ClientSize = new Size(284, 262);
      Controls.Add(btn_ok);
      Controls.Add(btn_cancel);
      CancelButton = btn_cancel;
      btn_ok.Click += btn_ok_Click;
      AcceptButton = btn_ok;
      _Controller = new SweepController(this, command);
    }

    private void btn_ok_Click(object sender, EventArgs e)
    {
      _Controller.OnUpdateButtonClick();
      DialogResult = DialogResult.OK;
      Close();
    }

    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    public string StudyLabel { get; set; }

    public string ExportButton { get; set; }

    public string OkButton { get; set; }

    public string CancelButtonText { get; set; }

    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    public string SweepTypeDataColumnHeader { get; set; }

    public string ParameterNameDataColumnHeader { get; set; }

    public string ParameterValueListDataColumnHeader { get; set; }

    public string RangeDataColumnHeader { get; set; }

    public string[] StudyComboBox { get; set; }

    public int StudyComboBoxSelected { get; set; }

    public string NameHeader { get; set; }

    public string Expressions { get; set; }

    public List<Core.SweepData> SweepDataList { get; set; }

    public int DataGridViewRowCount { get { return SweepDataList == null ? 0 : SweepDataList.Count; } }
  }
}
