// The point evaluation dialog (results_pointdata; missing from the sources): the data set, its
// points and the expression, bound by SelectPointController.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public partial class SelectPoint : Form, ISelectPointView
  {
    /// <summary>
    /// Created in the constructor with this form as its view and the command; the event handlers
    /// below only forward to it.
    /// </summary>
    private readonly SelectPointController _Controller;

    public SelectPoint(ICommand command)
    {
      // Checked before InitializeComponent, so a null command throws before any control is built.
      if (command == null) throw new ArgumentNullException("command");

      InitializeComponent();
      // Built after InitializeComponent so that the controller, reading or writing the view's
      // properties, finds the controls already in place.
      _Controller = new SelectPointController(this, command);
    }

    private void btn_ok_Click(object sender, EventArgs e)
    {
      // Both messages were bound by the controller; the dialog stays open until both are given.
      if (string.IsNullOrWhiteSpace(Expression))
      {
        // IsNullOrWhiteSpace also rejects an expression of only spaces, such as "   ".
        MessageBox.Show(this, NoExpression, Title);
        return;
      }
      // This runs after the expression check, so when both are missing only the NoExpression
      // message appears.
      if (list_points.SelectedIndices.Count == 0)
      {
        MessageBox.Show(this, NoPointsSelected, Title);
        return;
      }
      // Called before DialogResult and Close, so the controller still reads the chosen data set,
      // points and expression from live controls.
      _Controller.OnOkClick();
      DialogResult = DialogResult.OK;
      Close();
    }

    private void combo_datasets_SelectedIndexChanged(object sender, EventArgs e)
    {
      // During the controller's constructor the field is still null, so a selection made then does
      // not reach the controller through this handler.
      if (_Controller != null) _Controller.OnDataSetSelectedIndexChanged();
    }

    /// <summary>
    /// Each text setter stores null as an empty string.
    /// </summary>
    public string DataSetLabel { get { return label_dataset.Text; } set { label_dataset.Text = value ?? string.Empty; } }

    public string SelectionLabel { get { return label_points.Text; } set { label_points.Text = value ?? string.Empty; } }

    public string ExpressionLabel { get { return label_expression.Text; } set { label_expression.Text = value ?? string.Empty; } }

    public string OkButton { get { return btn_ok.Text; } set { btn_ok.Text = value ?? string.Empty; } }

    public string CancelButtonText { get { return btn_cancel.Text; } set { btn_cancel.Text = value ?? string.Empty; } }

    /// <summary>
    /// A null icon leaves the form's current icon in place.
    /// </summary>
    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    public string[] DataSets
    {
      get { return combo_datasets.Items.Cast<string>().ToArray(); }
      set
      {
        // Replaces all items; null leaves the combo box empty, and the getter's cast holds because
        // only strings are added here.
        combo_datasets.Items.Clear();
        if (value != null) combo_datasets.Items.AddRange(value);
      }
    }

    /// <summary>
    /// Setting this raises SelectedIndexChanged, which reaches the controller through the handler
    /// above; -1 clears the selection.
    /// </summary>
    public int DataSetsSelected { get { return combo_datasets.SelectedIndex; } set { combo_datasets.SelectedIndex = value; } }

    public string[] PointsDataSetList
    {
      get { return list_points.Items.Cast<string>().ToArray(); }
      set
      {
        list_points.Items.Clear();
        if (value != null) list_points.Items.AddRange(value);
      }
    }

    public int PointsListSelectedSingle { get { return list_points.SelectedIndex; } set { list_points.SelectedIndex = value; } }

    /// <summary>
    /// The getter returns selected indices in ascending order.
    /// </summary>
    public int[] PointsListSelectedMulti
    {
      get { return list_points.SelectedIndices.Cast<int>().ToArray(); }
      set
      {
        list_points.ClearSelected();
        // Indices outside the list are dropped, e.g. {0, 5, -1} with three items selects only item
        // 0.
        foreach (int i in value.Where(i => i >= 0 && i < list_points.Items.Count)) list_points.SetSelected(i, true);
      }
    }

    /// <summary>
    /// With SelectionMode.One, each SetSelected replaces the previous choice, so
    /// PointsListSelectedMulti keeps only its last valid index.
    /// </summary>
    public SelectionMode PointsListSelectionMode { get { return list_points.SelectionMode; } set { list_points.SelectionMode = value; } }

    public string Expression { get { return text_expression.Text; } set { text_expression.Text = value ?? string.Empty; } }

    /// <summary>
    /// Only held for btn_ok_Click's message boxes and shown nowhere on the form until a check
    /// fails.
    /// </summary>
    public string NoExpression { get; set; }

    public string NoPointsSelected { get; set; }
  }
}
