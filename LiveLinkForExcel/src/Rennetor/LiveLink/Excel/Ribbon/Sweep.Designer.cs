using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  partial class Sweep
  {
    private Label label_study;
    private ComboBox combo_study;
    private DataGridView grid_sweep;
    private DataGridViewTextBoxColumn col_type;
    private DataGridViewTextBoxColumn col_name;
    private DataGridViewTextBoxColumn col_values;
    private DataGridViewTextBoxColumn col_range;
    private Button btn_export;
    private Button btn_ok;
    private Button btn_cancel;

    private void InitializeComponent()
    {
      label_study = new Label();
      combo_study = new ComboBox();
      grid_sweep = new DataGridView();
      col_type = new DataGridViewTextBoxColumn();
      col_name = new DataGridViewTextBoxColumn();
      col_values = new DataGridViewTextBoxColumn();
      col_range = new DataGridViewTextBoxColumn();
      btn_export = new Button();
      btn_ok = new Button();
      btn_cancel = new Button();
      SuspendLayout();

      label_study.AutoSize = true;
      label_study.Location = new Point(12, 15);
      label_study.Name = "label_study";

      combo_study.DropDownStyle = ComboBoxStyle.DropDownList;
      combo_study.Location = new Point(80, 12);
      combo_study.Name = "combo_study";
      combo_study.Size = new Size(292, 21);
      combo_study.TabIndex = 0;

      col_type.DataPropertyName = "SweepType";
      col_type.Name = "SweepType";
      col_type.ReadOnly = true;
      col_name.DataPropertyName = "ParameterNames";
      col_name.Name = "ParameterNames";
      col_name.ReadOnly = true;
      col_values.DataPropertyName = "ParameterValues";
      col_values.Name = "ParameterValues";
      col_range.DataPropertyName = "Range";
      col_range.Name = "Range";
      col_range.ReadOnly = true;

      grid_sweep.AllowUserToAddRows = false;
      grid_sweep.AllowUserToDeleteRows = false;
      grid_sweep.AutoGenerateColumns = false;
      grid_sweep.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      grid_sweep.Columns.AddRange(new DataGridViewColumn[] { col_type, col_name, col_values, col_range });
      grid_sweep.Location = new Point(12, 42);
      grid_sweep.Name = "grid_sweep";
      grid_sweep.RowHeadersVisible = false;
      grid_sweep.Size = new Size(360, 150);
      grid_sweep.TabIndex = 1;

      btn_export.Location = new Point(12, 204);
      btn_export.Name = "btn_export";
      btn_export.Size = new Size(75, 23);
      btn_export.TabIndex = 2;
      btn_export.Text = "Export";
      btn_export.UseVisualStyleBackColor = true;
      btn_export.Click += btn_export_Click;

      btn_ok.Location = new Point(216, 204);
      btn_ok.Name = "btn_ok";
      btn_ok.Size = new Size(75, 23);
      btn_ok.TabIndex = 3;
      btn_ok.Text = "Update";
      btn_ok.UseVisualStyleBackColor = true;
      btn_ok.Click += btn_ok_Click;

      btn_cancel.DialogResult = DialogResult.Cancel;
      btn_cancel.Location = new Point(297, 204);
      btn_cancel.Name = "btn_cancel";
      btn_cancel.Size = new Size(75, 23);
      btn_cancel.TabIndex = 4;
      btn_cancel.Text = "Close";
      btn_cancel.UseVisualStyleBackColor = true;

      AcceptButton = btn_ok;
      CancelButton = btn_cancel;
      ClientSize = new Size(384, 239);
      Controls.AddRange(new Control[] { label_study, combo_study, grid_sweep, btn_export, btn_ok, btn_cancel });
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "Sweep";
      StartPosition = FormStartPosition.CenterParent;
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
