using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  partial class TablesForm
  {
    private Label label_table;
    private ComboBox combo_tables;
    private Label label_size;
    private Label text_size;
    private Button btn_ok;
    private Button btn_cancel;

    private void InitializeComponent()
    {
      label_table = new Label { Location = new Point(12, 15), AutoSize = true, Name = "label_table" };
      combo_tables = new ComboBox { Location = new Point(100, 12), Size = new Size(172, 21), DropDownStyle = ComboBoxStyle.DropDownList, Name = "combo_tables" };
      combo_tables.SelectedIndexChanged += combo_tables_SelectedIndexChanged;
      label_size = new Label { Location = new Point(12, 45), AutoSize = true, Name = "label_size" };
      text_size = new Label { Location = new Point(100, 45), AutoSize = true, Name = "text_size" };
      btn_ok = new Button { Location = new Point(116, 77), Size = new Size(75, 23), Text = "OK", Name = "btn_ok" };
      btn_ok.Click += btn_ok_Click;
      btn_cancel = new Button { Location = new Point(197, 77), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "btn_cancel" };

      AcceptButton = btn_ok;
      CancelButton = btn_cancel;
      ClientSize = new Size(284, 112);
      Controls.AddRange(new Control[] { label_table, combo_tables, label_size, text_size, btn_ok, btn_cancel });
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "TablesForm";
    }
  }
}
