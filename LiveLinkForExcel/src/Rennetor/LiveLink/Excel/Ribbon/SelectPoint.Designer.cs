using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  partial class SelectPoint
  {
    private Label label_dataset;
    private ComboBox combo_datasets;
    private Label label_points;
    private ListBox list_points;
    private Label label_expression;
    private TextBox text_expression;
    private Button btn_ok;
    private Button btn_cancel;

    private void InitializeComponent()
    {
      label_dataset = new Label { Location = new Point(12, 15), AutoSize = true, Name = "label_dataset" };
      combo_datasets = new ComboBox { Location = new Point(120, 12), Size = new Size(152, 21), DropDownStyle = ComboBoxStyle.DropDownList, Name = "combo_datasets" };
      combo_datasets.SelectedIndexChanged += combo_datasets_SelectedIndexChanged;
      label_points = new Label { Location = new Point(12, 42), AutoSize = true, Name = "label_points" };
      list_points = new ListBox { Location = new Point(12, 60), Size = new Size(260, 108), Name = "list_points" };
      label_expression = new Label { Location = new Point(12, 178), AutoSize = true, Name = "label_expression" };
      text_expression = new TextBox { Location = new Point(12, 196), Size = new Size(260, 20), Name = "text_expression" };
      btn_ok = new Button { Location = new Point(116, 227), Size = new Size(75, 23), Text = "OK", Name = "btn_ok" };
      btn_ok.Click += btn_ok_Click;
      btn_cancel = new Button { Location = new Point(197, 227), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "btn_cancel" };

      AcceptButton = btn_ok;
      CancelButton = btn_cancel;
      ClientSize = new Size(284, 262);
      Controls.AddRange(new Control[] { label_dataset, combo_datasets, label_points, list_points, label_expression, text_expression, btn_ok, btn_cancel });
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "SelectPoint";
      StartPosition = FormStartPosition.CenterParent;
    }
  }
}
