using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  partial class SelectInterp
  {
    private IContainer components;
    private Label label1;
    private TextBox text_range;
    private Button button_cancel;
    private Button button_ok;
    private Label label2;
    private TextBox text_expr;
    private ComboBox comboBox_dataset;
    private Label label3;
    private Label label4;
    private ComboBox comboBox_param;
    private Button button_range;
    private CheckBox IncludeHeaderCheckbox;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(SelectInterp));
      label1 = new Label();
      text_range = new TextBox();
      button_cancel = new Button();
      button_ok = new Button();
      label2 = new Label();
      text_expr = new TextBox();
      comboBox_dataset = new ComboBox();
      label3 = new Label();
      label4 = new Label();
      comboBox_param = new ComboBox();
      button_range = new Button();
      IncludeHeaderCheckbox = new CheckBox();
      SuspendLayout();

      label1.AutoSize = true;
      label1.Location = new Point(12, 128);
      label1.Name = "label1";
      label1.Size = new Size(138, 13);
      label1.TabIndex = 0;
      label1.Text = "Coordinates from cell range:";

      text_range.Location = new Point(12, 144);
      text_range.Name = "text_range";
      text_range.Size = new Size(228, 20);
      text_range.TabIndex = 3;

      button_cancel.AutoSize = true;
      button_cancel.DialogResult = DialogResult.Cancel;
      button_cancel.Location = new Point(197, 204);
      button_cancel.Name = "button_cancel";
      button_cancel.Size = new Size(75, 23);
      button_cancel.TabIndex = 6;
      button_cancel.Text = "Cancel";
      button_cancel.UseVisualStyleBackColor = true;
      button_cancel.Click += button_cancel_Click;

      button_ok.AutoSize = true;
      button_ok.Location = new Point(116, 204);
      button_ok.Name = "button_ok";
      button_ok.Size = new Size(75, 23);
      button_ok.TabIndex = 5;
      button_ok.Text = "OK";
      button_ok.UseVisualStyleBackColor = true;
      button_ok.Click += button_ok_Click;

      label2.AutoSize = true;
      label2.Location = new Point(12, 89);
      label2.Name = "label2";
      label2.Size = new Size(61, 13);
      label2.TabIndex = 4;
      label2.Text = "Expression:";

      text_expr.Location = new Point(12, 105);
      text_expr.Name = "text_expr";
      text_expr.Size = new Size(260, 20);
      text_expr.TabIndex = 2;

      comboBox_dataset.DropDownStyle = ComboBoxStyle.DropDownList;
      comboBox_dataset.FormattingEnabled = true;
      comboBox_dataset.Location = new Point(12, 25);
      comboBox_dataset.Name = "comboBox_dataset";
      comboBox_dataset.Size = new Size(260, 21);
      comboBox_dataset.TabIndex = 0;
      comboBox_dataset.SelectedIndexChanged += comboBox_dataset_SelectedIndexChanged;

      label3.AutoSize = true;
      label3.Location = new Point(12, 8);
      label3.Name = "label3";
      label3.Size = new Size(50, 13);
      label3.TabIndex = 8;
      label3.Text = "Data set:";

      label4.AutoSize = true;
      label4.Location = new Point(12, 48);
      label4.Name = "label4";
      label4.Size = new Size(58, 13);
      label4.TabIndex = 8;
      label4.Text = "Parameter:";

      comboBox_param.DropDownStyle = ComboBoxStyle.DropDownList;
      comboBox_param.FormattingEnabled = true;
      comboBox_param.Location = new Point(12, 65);
      comboBox_param.Name = "comboBox_param";
      comboBox_param.Size = new Size(260, 21);
      comboBox_param.TabIndex = 1;

      button_range.Image = (Image)resources.GetObject("button_range.Image");
      button_range.Location = new Point(246, 144);
      button_range.Name = "button_range";
      button_range.Size = new Size(26, 24);
      button_range.TabIndex = 4;
      button_range.UseVisualStyleBackColor = true;
      button_range.Click += button_range_Click;

      IncludeHeaderCheckbox.AutoSize = true;
      IncludeHeaderCheckbox.Location = new Point(15, 171);
      IncludeHeaderCheckbox.Name = "IncludeHeaderCheckbox";
      IncludeHeaderCheckbox.Size = new Size(80, 17);
      IncludeHeaderCheckbox.TabIndex = 9;
      IncludeHeaderCheckbox.Text = "checkBox1";
      IncludeHeaderCheckbox.UseVisualStyleBackColor = true;

      AcceptButton = button_ok;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = button_cancel;
      ClientSize = new Size(284, 237);
      Controls.Add(IncludeHeaderCheckbox);
      Controls.Add(button_range);
      Controls.Add(label4);
      Controls.Add(label3);
      Controls.Add(comboBox_param);
      Controls.Add(comboBox_dataset);
      Controls.Add(text_expr);
      Controls.Add(label2);
      Controls.Add(button_ok);
      Controls.Add(button_cancel);
      Controls.Add(text_range);
      Controls.Add(label1);
      Icon = (Icon)resources.GetObject("$this.Icon");
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "SelectInterp";
      Text = "Select Interp Data";
      FormClosing += Form_FormClosing;
      Load += Form_Load;
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
