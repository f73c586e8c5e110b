// The derived values dialog (results_derived) (missing from the sources): minimal, the view state the controller binds kept in
// properties, with the buttons; issue 12 lays out its controls.
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public partial class DerivedValuesForm : Form, IDerivedValuesView
  {
    private readonly DerivedValuesController _Controller;
    private readonly Button btn_ok = new Button { Text = "OK", Location = new Point(116, 227), Size = new Size(75, 23) };
    private readonly Button btn_cancel = new Button { Text = "Cancel", Location = new Point(197, 227), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };

    public DerivedValuesForm(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      ClientSize = new Size(284, 262);
      Controls.Add(btn_ok);
      Controls.Add(btn_cancel);
      CancelButton = btn_cancel;
      btn_ok.Click += btn_ok_Click;
      AcceptButton = btn_ok;
      _Controller = new DerivedValuesController(this, command);
    }

    private void btn_ok_Click(object sender, EventArgs e)
    {
      _Controller.OnOkClick();
      DialogResult = DialogResult.OK;
      Close();
    }

    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    public System.Drawing.Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    public string OkButton { get; set; }

    public string CancelButtonText { get; set; }

    public string DerivedValuesLabel { get; set; }

    public string[] NamesList { get; set; }

    public string[] TagsList { get; set; }

    public SelectionMode NamesListSelectionMode { get; set; }

    public int NamesListSelectedSingle { get; private set; }

    public int[] NamesListSelectedMulti { get; private set; }

    public IDialogProperties DialogProperties { get; set; }
  }
}
