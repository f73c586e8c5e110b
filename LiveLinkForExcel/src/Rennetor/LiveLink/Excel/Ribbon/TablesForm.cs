// The table import dialog (results_tables; missing from the sources): the model's tables and the
// size of the chosen one, bound by TablesController.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public partial class TablesForm : Form, ITablesView
  {
    /// <summary>
    /// Created in the constructor with this form as its view and the command; the handlers below
    /// forward to it.
    /// </summary>
    private readonly TablesController _Controller;

    public TablesForm(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      InitializeComponent();
      _Controller = new TablesController(this, command);
      // Runs only after the controller is assigned, so the form is placed once the controls and
      // the controller both exist.
      _Controller.SetLocation();
    }

    private void btn_ok_Click(object sender, EventArgs e)
    {
      // Called before DialogResult and Close, so the controller still reads the chosen table from
      // the combo box.
      _Controller.OnOkClick();
      DialogResult = DialogResult.OK;
      Close();
    }

    private void combo_tables_SelectedIndexChanged(object sender, EventArgs e)
    {
      // During the controller's constructor the field is still null, so a selection made then
      // skips the controller.
      if (_Controller != null) _Controller.OnTableNamesSelectedIndexChanged();
    }

    public string FormText { get { return Text; } set { Text = value ?? string.Empty; } }

    public string TableLabel { get { return label_table.Text; } set { label_table.Text = value ?? string.Empty; } }

    public string SizeLabel { get { return label_size.Text; } set { label_size.Text = value ?? string.Empty; } }

    public string OkButton { get { return btn_ok.Text; } set { btn_ok.Text = value ?? string.Empty; } }

    public string CancelButtonText { get { return btn_cancel.Text; } set { btn_cancel.Text = value ?? string.Empty; } }

    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    /// <summary>
    /// Switching to Manual is needed because with another start position Windows Forms picks the
    /// location when the form is shown and ignores the one assigned here.
    /// </summary>
    public Point FormLocation { get { return Location; } set { StartPosition = FormStartPosition.Manual; Location = value; } }

    public string[] TableNames
    {
      get { return combo_tables.Items.Cast<string>().ToArray(); }
      set
      {
        // Replaces all items; null leaves the combo box empty, and only strings are added, which
        // the getter's cast needs.
        combo_tables.Items.Clear();
        if (value != null) combo_tables.Items.AddRange(value);
      }
    }

    /// <summary>
    /// Setting this raises SelectedIndexChanged and so calls OnTableNamesSelectedIndexChanged once
    /// the controller is assigned.
    /// </summary>
    public int TableNamesSelected { get { return combo_tables.SelectedIndex; } set { combo_tables.SelectedIndex = value; } }

    /// <summary>
    /// Shown in a read-only label, so the size can be set only through this property.
    /// </summary>
    public string TableSize { get { return text_size.Text; } set { text_size.Text = value ?? string.Empty; } }
  }
}
