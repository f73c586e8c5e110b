using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  partial class MaterialsDialog
  {
    private TabControl tabs;
    private TabPage tab_properties;
    private GroupBox group_datarange;
    private Label label_names;
    private TextBox text_names;
    private Button btn_names;
    private Label label_properties;
    private TextBox text_properties;
    private Button btn_properties;
    private GroupBox group_property;
    private TreeView tree_properties;
    private Label label_namescolumn;
    private DataGridView grid_properties;
    private Label label_propertyunit;
    private TextBox text_unitinput;
    private Button btn_assign;
    private Label label_valid;
    private GroupBox group_propertyinstructions;
    private Label label_nameselection;
    private Label label_propertyselection;
    private Label label_assignvalid;
    private TabPage tab_field;
    private CheckBox check_newfeatures;
    private GroupBox group_fieldvariable;
    private Label label_fieldrange;
    private TextBox text_fieldrange;
    private Button btn_fieldrange;
    private Label label_modelinput;
    private ComboBox combo_modelinput;
    private Label label_unit;
    private TextBox text_unit;
    private Label label_inputunit;
    private GroupBox group_fieldinstructions;
    private Label label_cellselection;
    private Label label_assigninput;
    private GroupBox group_global;
    private Label label_globalfield;
    private Label label_globalproperties;
    private Button btn_ok;
    private Button btn_cancel;

    private static Label StatusLabel(string name, int y)
    {
      // An instruction with its status image on the left.
      return new Label { Name = name, Location = new Point(10, y), Size = new Size(420, 20), ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(20, 0, 0, 0) };
    }

    private void InitializeComponent()
    {
      tabs = new TabControl { Name = "tabs", Location = new Point(12, 12), Size = new Size(460, 400) };
      tab_properties = new TabPage { Name = "tab_properties" };
      tab_field = new TabPage { Name = "tab_field" };

      label_names = new Label { Name = "label_names", AutoSize = true, Location = new Point(10, 22) };
      text_names = new TextBox { Name = "text_names", Location = new Point(150, 19), Size = new Size(230, 20) };
      text_names.TextChanged += text_names_TextChanged;
      btn_names = new Button { Name = "btn_names", Location = new Point(386, 18), Size = new Size(40, 22), Text = "...", UseVisualStyleBackColor = true };
      btn_names.Click += btn_names_Click;
      label_properties = new Label { Name = "label_properties", AutoSize = true, Location = new Point(10, 48) };
      text_properties = new TextBox { Name = "text_properties", Location = new Point(150, 45), Size = new Size(230, 20) };
      text_properties.TextChanged += text_properties_TextChanged;
      btn_properties = new Button { Name = "btn_properties", Location = new Point(386, 44), Size = new Size(40, 22), Text = "...", UseVisualStyleBackColor = true };
      btn_properties.Click += btn_properties_Click;
      group_datarange = new GroupBox { Name = "group_datarange", Location = new Point(6, 6), Size = new Size(440, 75) };
      group_datarange.Controls.AddRange(new Control[] { label_names, text_names, btn_names, label_properties, text_properties, btn_properties });

      tree_properties = new TreeView { Name = "tree_properties", Location = new Point(10, 19), Size = new Size(170, 150), HideSelection = false };
      tree_properties.AfterSelect += tree_properties_AfterSelect;
      label_namescolumn = new Label { Name = "label_namescolumn", AutoSize = true, Location = new Point(186, 19) };
      grid_properties = new DataGridView
      {
        Name = "grid_properties", Location = new Point(186, 37), Size = new Size(244, 110), AllowUserToAddRows = false, AllowUserToDeleteRows = false,
        RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
      };
      grid_properties.RowEnter += grid_properties_RowEnter;
      label_propertyunit = new Label { Name = "label_propertyunit", AutoSize = true, Location = new Point(10, 178) };
      text_unitinput = new TextBox { Name = "text_unitinput", Location = new Point(80, 175), Size = new Size(100, 20) };
      text_unitinput.TextChanged += text_unitinput_TextChanged;
      btn_assign = new Button { Name = "btn_assign", Location = new Point(186, 173), Size = new Size(75, 23), UseVisualStyleBackColor = true };
      btn_assign.Click += btn_assign_Click;
      label_valid = new Label { Name = "label_valid", AutoSize = true, Location = new Point(270, 178) };
      group_property = new GroupBox { Name = "group_property", Location = new Point(6, 87), Size = new Size(440, 205) };
      group_property.Controls.AddRange(new Control[] { tree_properties, label_namescolumn, grid_properties, label_propertyunit, text_unitinput, btn_assign, label_valid });

      label_nameselection = StatusLabel("label_nameselection", 16);
      label_propertyselection = StatusLabel("label_propertyselection", 38);
      label_assignvalid = StatusLabel("label_assignvalid", 60);
      group_propertyinstructions = new GroupBox { Name = "group_propertyinstructions", Location = new Point(6, 292), Size = new Size(440, 80) };
      group_propertyinstructions.Controls.AddRange(new Control[] { label_nameselection, label_propertyselection, label_assignvalid });
      tab_properties.Controls.AddRange(new Control[] { group_datarange, group_property, group_propertyinstructions });

      check_newfeatures = new CheckBox { Name = "check_newfeatures", AutoSize = true, Location = new Point(10, 10) };
      check_newfeatures.CheckedChanged += check_newfeatures_CheckedChanged;
      label_fieldrange = new Label { Name = "label_fieldrange", AutoSize = true, Location = new Point(10, 22) };
      text_fieldrange = new TextBox { Name = "text_fieldrange", Location = new Point(150, 19), Size = new Size(230, 20) };
      text_fieldrange.TextChanged += text_fieldrange_TextChanged;
      btn_fieldrange = new Button { Name = "btn_fieldrange", Location = new Point(386, 18), Size = new Size(40, 22), Text = "...", UseVisualStyleBackColor = true };
      btn_fieldrange.Click += btn_fieldrange_Click;
      label_modelinput = new Label { Name = "label_modelinput", AutoSize = true, Location = new Point(10, 48) };
      combo_modelinput = new ComboBox { Name = "combo_modelinput", Location = new Point(150, 45), Size = new Size(230, 21), DropDownStyle = ComboBoxStyle.DropDownList };
      combo_modelinput.SelectedIndexChanged += combo_modelinput_SelectedIndexChanged;
      label_unit = new Label { Name = "label_unit", AutoSize = true, Location = new Point(10, 74) };
      text_unit = new TextBox { Name = "text_unit", Location = new Point(150, 71), Size = new Size(100, 20) };
      text_unit.Validating += text_unit_Validating;
      label_inputunit = new Label { Name = "label_inputunit", AutoSize = true, Location = new Point(256, 74) };
      group_fieldvariable = new GroupBox { Name = "group_fieldvariable", Location = new Point(6, 35), Size = new Size(440, 105) };
      group_fieldvariable.Controls.AddRange(new Control[] { label_fieldrange, text_fieldrange, btn_fieldrange, label_modelinput, combo_modelinput, label_unit, text_unit, label_inputunit });
      label_cellselection = StatusLabel("label_cellselection", 16);
      label_assigninput = StatusLabel("label_assigninput", 38);
      group_fieldinstructions = new GroupBox { Name = "group_fieldinstructions", Location = new Point(6, 146), Size = new Size(440, 65) };
      group_fieldinstructions.Controls.AddRange(new Control[] { label_cellselection, label_assigninput });
      tab_field.Controls.AddRange(new Control[] { check_newfeatures, group_fieldvariable, group_fieldinstructions });
      tabs.TabPages.AddRange(new[] { tab_properties, tab_field });

      label_globalfield = StatusLabel("label_globalfield", 16);
      label_globalproperties = StatusLabel("label_globalproperties", 38);
      group_global = new GroupBox { Name = "group_global", Location = new Point(12, 418), Size = new Size(460, 65) };
      group_global.Controls.AddRange(new Control[] { label_globalfield, label_globalproperties });

      btn_ok = new Button { Name = "btn_ok", Location = new Point(316, 492), Size = new Size(75, 23), Text = "OK", UseVisualStyleBackColor = true };
      btn_ok.Click += btn_ok_Click;
      btn_cancel = new Button { Name = "btn_cancel", Location = new Point(397, 492), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel, UseVisualStyleBackColor = true };

      AcceptButton = btn_ok;
      CancelButton = btn_cancel;
      ClientSize = new Size(484, 527);
      Controls.AddRange(new Control[] { tabs, group_global, btn_ok, btn_cancel });
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "MaterialsDialog";
      StartPosition = FormStartPosition.CenterParent;
    }
  }
}
