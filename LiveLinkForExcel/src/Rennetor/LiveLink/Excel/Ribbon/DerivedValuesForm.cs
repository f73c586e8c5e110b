/*
 * Backs DerivedValuesController as its view. The constructor builds the controls and then passes
 * this form and the command to a new controller. The controller reads and writes the form through
 * the view properties: texts, icon, names list, selection mode and selection. OK does nothing
 * while no name is selected. Otherwise the controller handles OK before the form closes with
 * DialogResult.OK. Cancel closes through the DialogResult that the designer gives its button.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  /// <summary>The derived values dialog (results_derived): the model's derived values nodes, one to evaluate.</summary>
  public partial class DerivedValuesForm : Form, IDerivedValuesView
  {
    private readonly DerivedValuesController _Controller;

    public DerivedValuesForm(ICommand command)
    {
      // The check comes before InitializeComponent, so no controls are built for a null command.
      if (command == null) throw new ArgumentNullException("command");

      InitializeComponent();
      // The controller is created last, so the view it receives already has all its controls.
      _Controller = new DerivedValuesController(this, command);
    }

    private void btn_ok_Click(object sender, EventArgs e)
    {
      // SelectedIndex stays -1 while nothing is selected, in single or multi-select mode, so OK
      // cannot close the dialog with an empty selection.
      if (list_names.SelectedIndex < 0)
        return;

      // The controller runs before DialogResult is set and the form closes, so it can still read
      // the selection from the open form.
      _Controller.OnOkClick();
      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Each text setter stores null as an empty string, and the icon setter ignores null and keeps
    /// the current icon.
    /// </summary>
    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    public string OkButton { get { return btn_ok.Text; } set { btn_ok.Text = value ?? string.Empty; } }

    public string CancelButtonText { get { return btn_cancel.Text; } set { btn_cancel.Text = value ?? string.Empty; } }

    public string DerivedValuesLabel { get { return label_names.Text; } set { label_names.Text = value ?? string.Empty; } }

    /// <summary>The names listed; the first is selected.</summary>
    public string[] NamesList
    {
      get { return list_names.Items.Cast<string>().ToArray(); }
      set
      {
        list_names.Items.Clear();
        // A null or empty array leaves the list empty with nothing selected, so OK stays inert
        // until names are given.
        if (value != null && value.Length > 0)
        {
          list_names.Items.AddRange(value);
          list_names.SelectedIndex = 0;
        }
      }
    }

    /// <summary>
    /// Plain storage, not bound to any control of the form.
    /// </summary>
    public string[] TagsList { get; set; }

    public SelectionMode NamesListSelectionMode { get { return list_names.SelectionMode; } set { list_names.SelectionMode = value; } }

    public int NamesListSelectedSingle { get { return list_names.SelectedIndex; } }

    public int[] NamesListSelectedMulti { get { return list_names.SelectedIndices.Cast<int>().ToArray(); } }

    public IDialogProperties DialogProperties { get; set; }
  }
}
