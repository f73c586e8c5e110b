// The material batch dialog (material_batch) (missing from the sources): minimal, the view state the controller binds kept in
// properties, with the buttons; issue 12 lays out its controls.
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  public partial class MaterialsMultiple : Form, IMaterialsMultipleView
  {
    private readonly MaterialsMultipleController _Controller;
    private readonly Button btn_ok = new Button { Text = "OK", Location = new Point(116, 227), Size = new Size(75, 23) };
    private readonly Button btn_cancel = new Button { Text = "Cancel", Location = new Point(197, 227), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };

    public MaterialsMultiple(ICommand command)
    {
      if (command == null) throw new ArgumentNullException("command");

      ClientSize = new Size(284, 262);
      Controls.Add(btn_ok);
      Controls.Add(btn_cancel);
      CancelButton = btn_cancel;
      btn_ok.DialogResult = DialogResult.OK;
      _Controller = new MaterialsMultipleController(this, command);
    }

    public string Title { get { return Text; } set { Text = value ?? string.Empty; } }

    public Icon FormIcon { get { return Icon; } set { if (value != null) Icon = value; } }

    public string TemplateGroupBox { get; set; }

    public string WorkBookLabel { get; set; }

    public string SheetLabel { get; set; }

    public string PropertiesLabel { get; set; }

    public string NameDataGridViewColumnHeader { get; set; }

    public string RangeDataGridViewColumnHeader { get; set; }

    public string KeepDataGridViewColumnHeader { get; set; }

    public string SourceGroupBox { get; set; }

    public string DirectoryLabel { get; set; }

    public string SubdirectoryCheckBox { get; set; }

    public bool SubdirectoryCheckBoxChecked { get; set; }

    public string FilesLabel { get; set; }

    public string UpdateFilesButton { get; set; }

    public string OpenButton { get; set; }

    public string OutputGroupBox { get; set; }

    public string NewRadioButton { get; set; }

    public string AppendRadioButton { get; set; }

    public string RunButton { get; set; }

    public string CloseButton { get; set; }

    public Int32 FilesListSelected { get; set; }

    public string[] FilesList { get; set; }

    public string[] FilesListClear { get; set; }

    public Font FilesListFont { get { return Font; } }

    public Int32 FilesListWidth { get { return ClientSize.Width; } }

    public string DirectoryTextBox { get; set; }

    public List<object[]> DataGridRows { get; set; }

    public string TemplateTextBox { get; set; }

    public string SheetTextBox { get; set; }
  }
}
