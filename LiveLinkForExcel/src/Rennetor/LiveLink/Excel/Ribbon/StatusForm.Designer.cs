using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  partial class StatusForm
  {
    private PictureBox picture;
    private Label label_description;
    private Label label_server;
    private Label label_port;
    private Label label_table;
    private DataGridView grid;
    private Button btn_ok;

    private void InitializeComponent()
    {
      picture = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom, Name = "picture" };
      label_description = new Label { Location = new Point(56, 12), Size = new Size(316, 32), Name = "label_description" };
      label_server = new Label { Location = new Point(12, 52), AutoSize = true, Name = "label_server" };
      label_port = new Label { Location = new Point(12, 72), AutoSize = true, Name = "label_port" };
      label_table = new Label { Location = new Point(12, 96), AutoSize = true, Name = "label_table" };
      grid = new DataGridView
      {
        Location = new Point(12, 114), Size = new Size(360, 150), Name = "grid", ReadOnly = true, AllowUserToAddRows = false,
        RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
      };
      grid.Columns.Add("key", "");
      grid.Columns.Add("value", "");
      btn_ok = new Button { Location = new Point(297, 274), Size = new Size(75, 23), Text = "OK", DialogResult = DialogResult.OK, Name = "btn_ok" };

      AcceptButton = btn_ok;
      CancelButton = btn_ok;
      ClientSize = new Size(384, 309);
      Controls.AddRange(new Control[] { picture, label_description, label_server, label_port, label_table, grid, btn_ok });
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "StatusForm";
    }
  }
}
