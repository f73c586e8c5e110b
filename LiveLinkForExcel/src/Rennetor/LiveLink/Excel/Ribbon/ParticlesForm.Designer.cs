using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  partial class ParticlesForm
  {
    private Label label_dataset;
    private ComboBox combo_dataset;
    private GroupBox group_evaluate;
    private CheckBox check_position;
    private CheckBox check_velocity;
    private CheckBox check_expression;
    private TextBox text_expression;
    private GroupBox group_limit;
    private Label label_info;
    private Label label_total;
    private Label label_number;
    private TextBox text_limit;
    private Button btn_ok;
    private Button btn_cancel;

    private void InitializeComponent()
    {
      label_dataset = new Label();
      combo_dataset = new ComboBox();
      group_evaluate = new GroupBox();
      check_position = new CheckBox();
      check_velocity = new CheckBox();
      check_expression = new CheckBox();
      text_expression = new TextBox();
      group_limit = new GroupBox();
      label_info = new Label();
      label_total = new Label();
      label_number = new Label();
      text_limit = new TextBox();
      btn_ok = new Button();
      btn_cancel = new Button();
      group_evaluate.SuspendLayout();
      group_limit.SuspendLayout();
      SuspendLayout();

      label_dataset.AutoSize = true;
      label_dataset.Location = new Point(12, 15);
      label_dataset.Name = "label_dataset";

      combo_dataset.DropDownStyle = ComboBoxStyle.DropDownList;
      combo_dataset.Location = new Point(100, 12);
      combo_dataset.Name = "combo_dataset";
      combo_dataset.Size = new Size(172, 21);
      combo_dataset.TabIndex = 0;
      combo_dataset.SelectedIndexChanged += combo_dataset_SelectedIndexChanged;

      check_position.AutoSize = true;
      check_position.Location = new Point(10, 20);
      check_position.Name = "check_position";
      check_velocity.AutoSize = true;
      check_velocity.Location = new Point(10, 43);
      check_velocity.Name = "check_velocity";
      check_expression.AutoSize = true;
      check_expression.Location = new Point(10, 66);
      check_expression.Name = "check_expression";
      check_expression.CheckedChanged += check_expression_CheckedChanged;
      text_expression.Enabled = false;
      text_expression.Location = new Point(10, 89);
      text_expression.Name = "text_expression";
      text_expression.Size = new Size(240, 20);
      group_evaluate.Controls.AddRange(new Control[] { check_position, check_velocity, check_expression, text_expression });
      group_evaluate.Location = new Point(12, 42);
      group_evaluate.Name = "group_evaluate";
      group_evaluate.Size = new Size(260, 120);
      group_evaluate.TabIndex = 1;
      group_evaluate.TabStop = false;

      label_info.AutoSize = true;
      label_info.Location = new Point(10, 20);
      label_info.Name = "label_info";
      label_total.AutoSize = true;
      label_total.Location = new Point(120, 20);
      label_total.Name = "label_total";
      label_number.AutoSize = true;
      label_number.Location = new Point(10, 46);
      label_number.Name = "label_number";
      text_limit.Location = new Point(120, 43);
      text_limit.Name = "text_limit";
      text_limit.Size = new Size(130, 20);
      group_limit.Controls.AddRange(new Control[] { label_info, label_total, label_number, text_limit });
      group_limit.Location = new Point(12, 168);
      group_limit.Name = "group_limit";
      group_limit.Size = new Size(260, 75);
      group_limit.TabIndex = 2;
      group_limit.TabStop = false;

      btn_ok.Location = new Point(116, 252);
      btn_ok.Name = "btn_ok";
      btn_ok.Size = new Size(75, 23);
      btn_ok.TabIndex = 3;
      btn_ok.Text = "OK";
      btn_ok.UseVisualStyleBackColor = true;
      btn_ok.Click += btn_ok_Click;

      btn_cancel.DialogResult = DialogResult.Cancel;
      btn_cancel.Location = new Point(197, 252);
      btn_cancel.Name = "btn_cancel";
      btn_cancel.Size = new Size(75, 23);
      btn_cancel.TabIndex = 4;
      btn_cancel.Text = "Cancel";
      btn_cancel.UseVisualStyleBackColor = true;

      AcceptButton = btn_ok;
      CancelButton = btn_cancel;
      ClientSize = new Size(284, 287);
      Controls.AddRange(new Control[] { label_dataset, combo_dataset, group_evaluate, group_limit, btn_ok, btn_cancel });
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "ParticlesForm";
      StartPosition = FormStartPosition.CenterParent;
      group_evaluate.ResumeLayout(false);
      group_evaluate.PerformLayout();
      group_limit.ResumeLayout(false);
      group_limit.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
