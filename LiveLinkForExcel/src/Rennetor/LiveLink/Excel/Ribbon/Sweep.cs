/*
 * Shows a study combo box over a grid bound to the SweepData rows set through SweepDataList, and
 * forwards the study change and the Export and Update clicks to SweepController. The grid edits
 * those SweepData objects in place, with ParameterValues the one column not marked read-only, so
 * the controller reads the user's values straight from the list. Each button handler calls EndEdit
 * first to commit a cell still being typed in. Update closes the dialog with OK, while Export
 * leaves it open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  /// <summary>
  /// The parameter sweep dialog (study_sweep): the study, and the sweep rows of its features,
  /// whose values the user edits; Update sets them in the model, Export writes them to the sheet.
  /// </summary>
  public partial class Sweep : Form, ISweepView
  {
    private readonly SweepController _Controller;
    /// <summary>
    /// Kept so the getter returns the very list the grid is bound to, including the user's edits.
    /// </summary>
    private List<SweepData> _SweepDataList;

    public Sweep(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      InitializeComponent();
      _Controller = new SweepController(this, command);
      // Hooked after binding, so the study chosen by the command does not rebuild its own rows.
      combo_study.SelectedIndexChanged += combo_study_SelectedIndexChanged;
    }

    private void combo_study_SelectedIndexChanged(object sender, EventArgs e)
    {
      _Controller.OnStudyComboBoxSelectedIndexChanged();
    }

    private void btn_export_Click(object sender, EventArgs e)
    {
      // Without EndEdit, a value typed but not yet left would not be in its SweepData object when
      // the controller exports.
      grid_sweep.EndEdit();
      _Controller.OnExportButtonClick();
    }

    private void btn_ok_Click(object sender, EventArgs e)
    {
      grid_sweep.EndEdit();
      _Controller.OnUpdateButtonClick();
      // The dialog closes with OK only after the controller has applied the values.
      DialogResult = DialogResult.OK;
      Close();
    }

    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    public string StudyLabel { get { return label_study.Text; } set { label_study.Text = value ?? string.Empty; } }

    public string ExportButton { get { return btn_export.Text; } set { btn_export.Text = value ?? string.Empty; } }

    public string OkButton { get { return btn_ok.Text; } set { btn_ok.Text = value ?? string.Empty; } }

    public string CancelButtonText { get { return btn_cancel.Text; } set { btn_cancel.Text = value ?? string.Empty; } }

    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    public string SweepTypeDataColumnHeader { get { return col_type.HeaderText; } set { col_type.HeaderText = value ?? string.Empty; } }

    public string ParameterNameDataColumnHeader { get { return col_name.HeaderText; } set { col_name.HeaderText = value ?? string.Empty; } }

    public string ParameterValueListDataColumnHeader { get { return col_values.HeaderText; } set { col_values.HeaderText = value ?? string.Empty; } }

    public string RangeDataColumnHeader { get { return col_range.HeaderText; } set { col_range.HeaderText = value ?? string.Empty; } }

    public string[] StudyComboBox
    {
      get { return combo_study.Items.Cast<string>().ToArray(); }
      set
      {
        combo_study.Items.Clear();
        if (value != null) combo_study.Items.AddRange(value);
      }
    }

    /// <summary>
    /// Once the handler is hooked, setting this raises SelectedIndexChanged and so calls the
    /// controller.
    /// </summary>
    public int StudyComboBoxSelected { get { return combo_study.SelectedIndex; } set { combo_study.SelectedIndex = value; } }

    /// <summary>
    /// Plain properties not shown on the form; the view only holds them for the controller.
    /// </summary>
    public string NameHeader { get; set; }

    public string Expressions { get; set; }

    /// <summary>The rows the grid shows and edits in place.</summary>
    public List<SweepData> SweepDataList
    {
      get { return _SweepDataList; }
      set
      {
        _SweepDataList = value;
        // Clearing DataSource first makes the grid rebind even when the same List instance is set
        // again, since a List raises no change events; with AutoGenerateColumns off, only the four
        // designer columns show, matched by DataPropertyName.
        grid_sweep.DataSource = null;
        grid_sweep.DataSource = value;
      }
    }

    /// <summary>
    /// AllowUserToAddRows is off, so there is no blank new row and this equals the bound list's
    /// count.
    /// </summary>
    public int DataGridViewRowCount { get { return grid_sweep.RowCount; } }
  }
}
