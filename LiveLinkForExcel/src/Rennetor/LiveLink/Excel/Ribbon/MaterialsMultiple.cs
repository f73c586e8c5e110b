/*
 * Connects the batch dialog to MaterialsMultipleController through IMaterialsMultipleView. Button
 * and directory-text events go straight to controller methods. The controller fills and reads the
 * template, directory, file list and property grid through the properties. Text setters map null
 * to an empty string. The file list has two setters: FilesList appends and FilesListClear
 * replaces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  /// <summary>
  /// The material batch dialog (material_batch): the template sheet and its properties, the folder
  /// whose workbooks are read, and Run, which makes one material model from them.
  /// </summary>
  public partial class MaterialsMultiple : Form, IMaterialsMultipleView
  {
    /// <summary>
    /// Assigned by the constructor's last statement; until then the directory handler skips its
    /// call.
    /// </summary>
    private readonly MaterialsMultipleController _Controller;

    public MaterialsMultiple(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      InitializeComponent();
      // Events raised while the controller's constructor writes the directory box find _Controller
      // still null and are dropped.
      _Controller = new MaterialsMultipleController(this, command);
    }

    private void text_directory_TextChanged(object sender, EventArgs e)
    {
      if (_Controller != null) _Controller.OnDirectoryTextBoxTextChanged();
    }

    private void btn_update_Click(object sender, EventArgs e)
    {
      // Update runs the same controller step as editing the directory text, so the file list can
      // be rebuilt without changing the path.
      _Controller.OnDirectoryTextBoxTextChanged();
    }

    /// <summary>
    /// Clicks arrive only after construction, so the button handlers call the controller without a
    /// null check.
    /// </summary>
    private void btn_browse_Click(object sender, EventArgs e)
    {
      _Controller.OnBrowseButtonClick();
    }

    private void btn_open_Click(object sender, EventArgs e)
    {
      _Controller.OnOpenButtonClick();
    }

    private void btn_run_Click(object sender, EventArgs e)
    {
      // Run has no logic of its own; it only forwards to OnNewButtonClick.
      _Controller.OnNewButtonClick();
    }

    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    public string TemplateGroupBox { get { return group_template.Text; } set { group_template.Text = value ?? string.Empty; } }

    public string WorkBookLabel { get { return label_workbook.Text; } set { label_workbook.Text = value ?? string.Empty; } }

    public string SheetLabel { get { return label_sheet.Text; } set { label_sheet.Text = value ?? string.Empty; } }

    public string PropertiesLabel { get { return label_properties.Text; } set { label_properties.Text = value ?? string.Empty; } }

    public string NameDataGridViewColumnHeader { get { return col_name.HeaderText; } set { col_name.HeaderText = value ?? string.Empty; } }

    public string RangeDataGridViewColumnHeader { get { return col_range.HeaderText; } set { col_range.HeaderText = value ?? string.Empty; } }

    public string KeepDataGridViewColumnHeader { get { return col_keep.HeaderText; } set { col_keep.HeaderText = value ?? string.Empty; } }

    public string SourceGroupBox { get { return group_source.Text; } set { group_source.Text = value ?? string.Empty; } }

    public string DirectoryLabel { get { return label_directory.Text; } set { label_directory.Text = value ?? string.Empty; } }

    public string SubdirectoryCheckBox { get { return check_subdirectory.Text; } set { check_subdirectory.Text = value ?? string.Empty; } }

    public bool SubdirectoryCheckBoxChecked { get { return check_subdirectory.Checked; } set { check_subdirectory.Checked = value; } }

    public string FilesLabel { get { return label_files.Text; } set { label_files.Text = value ?? string.Empty; } }

    public string UpdateFilesButton { get { return btn_update.Text; } set { btn_update.Text = value ?? string.Empty; } }

    public string OpenButton { get { return btn_open.Text; } set { btn_open.Text = value ?? string.Empty; } }

    public string OutputGroupBox { get { return group_output.Text; } set { group_output.Text = value ?? string.Empty; } }

    public string NewRadioButton { get { return radio_new.Text; } set { radio_new.Text = value ?? string.Empty; } }

    public string AppendRadioButton { get { return radio_append.Text; } set { radio_append.Text = value ?? string.Empty; } }

    public string RunButton { get { return btn_run.Text; } set { btn_run.Text = value ?? string.Empty; } }

    public string CloseButton { get { return btn_close.Text; } set { btn_close.Text = value ?? string.Empty; } }

    /// <summary>
    /// An index at or past the end is ignored rather than throwing: with two files, 2 leaves the
    /// selection unchanged.
    /// </summary>
    public int FilesListSelected { get { return list_files.SelectedIndex; } set { if (value < list_files.Items.Count) list_files.SelectedIndex = value; } }

    /// <summary>Files added to the list.</summary>
    public string[] FilesList
    {
      get { return list_files.Items.Cast<string>().ToArray(); }
      // Adds to the items already listed and ignores null, so a list {a, b} given {c} becomes {a,
      // b, c}.
      set { if (value != null) list_files.Items.AddRange(value); }
    }

    /// <summary>The list's files replaced.</summary>
    public string[] FilesListClear
    {
      // Reads exactly as FilesList does.
      get { return FilesList; }
      set
      {
        // Clearing before the append makes this a replacement: {a, b} given {c} becomes {c}, and
        // null leaves the list empty.
        list_files.Items.Clear();
        FilesList = value;
      }
    }

    public Font FilesListFont { get { return list_files.Font; } }

    public int FilesListWidth { get { return list_files.Width; } }

    public string DirectoryTextBox { get { return text_directory.Text; } set { text_directory.Text = value ?? string.Empty; } }

    /// <summary>The template's properties: name, range, keep.</summary>
    public List<object[]> DataGridRows
    {
      // Each grid row becomes one array of its cell values in column order, so element i is row
      // i's cells from left to right.
      get { return grid_properties.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()).ToList(); }
      set
      {
        grid_properties.Rows.Clear();
        // Rows.Add with an object array fills the new row's cells from left to right, one value
        // per column. A null list only clears the grid.
        foreach (var row in value ?? new List<object[]>()) grid_properties.Rows.Add(row);
      }
    }

    public string TemplateTextBox { get { return text_template.Text; } set { text_template.Text = value ?? string.Empty; } }

    public string SheetTextBox { get { return text_sheet.Text; } set { text_sheet.Text = value ?? string.Empty; } }
  }
}
