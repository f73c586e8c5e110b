/*
 * Shows a fixed-size dialog with a list box and OK/Cancel buttons, and exposes its captions, icon,
 * items and selection through ISelectBoxView to a SelectBoxController built in the constructor.
 * The buttons only set DialogResult and close, without calling the controller. On load the dialog
 * moves to the position stored in ExcelAddinSettings if that point lies on the virtual screen, and
 * it writes its position back whenever it closes.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public partial class SelectBox : Form, ISelectBoxView
  {
    private readonly IExcelAddinSettings _Settings = new ExcelAddinSettings();
    private readonly SelectBoxController _SelectBoxController;

    public SelectBox(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      // The controls must exist before the controller is handed this view, so InitializeComponent
      // runs first.
      InitializeComponent();
      _SelectBoxController = new SelectBoxController(this, command);
    }

    private void btn_ok_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.OK;
      Close();
    }

    private void btn_cancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }


    public Icon FormIcon
    {
      get { return Icon; }
      set
      {
        if (value != null) Icon = value;
      }
    }

    public string Title
    {
      get { return Text; }
      set { Text = value ?? string.Empty; }
    }

    public string OkButton
    {
      get { return btn_ok.Text; }
      set { btn_ok.Text = value ?? string.Empty; }
    }

    public string CancelButtonText
    {
      get { return btn_cancel.Text; }
      set { btn_cancel.Text = value ?? string.Empty; }
    }

    public string[] NamesList
    {
      get { return list_items.Items.Cast<string>().ToArray(); }
      set
      {
        // An empty array leaves the list untouched; otherwise the items are appended after any
        // already present rather than replacing them.
        if (value.Length > 0)
        {
          list_items.BeginUpdate();
          list_items.Items.AddRange(value);
          list_items.EndUpdate();

        }
      }
    }

    public SelectionMode NamesListSelectionMode
    {
      get { return list_items.SelectionMode; }
      set { list_items.SelectionMode = value; }
    }

    /// <summary>
    /// Returns -1 when nothing is selected.
    /// </summary>
    public int NamesListSelectedSingle { get { return list_items.SelectedIndex; } }

    public int[] NamesListSelectedMulti { get { return list_items.SelectedIndices.Cast<int>().ToArray(); } }

    private void Form_Load(object sender, EventArgs e)
    {
      var point = _Settings.DialogLocation;
      // A stored point of (-1, -1) counts as no saved position, so the form keeps its default
      // placement.
      if (point.X == -1 && point.Y == -1)
        return;

      // Only the top-left corner is tested: with a single 1920x1080 screen, a saved (3000, 200)
      // fails the check and the dialog opens at its default position.
      if (!SystemInformation.VirtualScreen.Contains(point))
        return;
      Location = point;
    }

    private void Form_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Saved on every close, whether by OK, Cancel or the title-bar close button.
      _Settings.DialogLocation = Location;
      _Settings.Save();
    }
  }
}
