using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  partial class DerivedValuesForm
  {
    private Label label_names;
    private ListBox list_names;
    private Button btn_ok;
    private Button btn_cancel;

    private void InitializeComponent()
    {
      label_names = new Label();
      list_names = new ListBox();
      btn_ok = new Button();
      btn_cancel = new Button();
      SuspendLayout();

      label_names.AutoSize = true;
      label_names.Location = new Point(12, 9);
      label_names.Name = "label_names";

      list_names.FormattingEnabled = true;
      list_names.Location = new Point(12, 27);
      list_names.Name = "list_names";
      list_names.Size = new Size(260, 186);
      list_names.TabIndex = 0;

      btn_ok.Location = new Point(116, 227);
      btn_ok.Name = "btn_ok";
      btn_ok.Size = new Size(75, 23);
      btn_ok.TabIndex = 1;
      btn_ok.Text = "OK";
      btn_ok.UseVisualStyleBackColor = true;
      btn_ok.Click += btn_ok_Click;

      btn_cancel.DialogResult = DialogResult.Cancel;
      btn_cancel.Location = new Point(197, 227);
      btn_cancel.Name = "btn_cancel";
      btn_cancel.Size = new Size(75, 23);
      btn_cancel.TabIndex = 2;
      btn_cancel.Text = "Cancel";
      btn_cancel.UseVisualStyleBackColor = true;

      AcceptButton = btn_ok;
      CancelButton = btn_cancel;
      ClientSize = new Size(284, 262);
      Controls.AddRange(new Control[] { label_names, list_names, btn_ok, btn_cancel });
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "DerivedValuesForm";
      StartPosition = FormStartPosition.CenterParent;
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
