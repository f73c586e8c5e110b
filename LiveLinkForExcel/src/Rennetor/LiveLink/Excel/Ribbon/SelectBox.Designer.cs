using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  partial class SelectBox
  {
    private IContainer components;
    private Button btn_cancel;
    private Button btn_ok;
    private ListBox list_items;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(SelectBox));
      btn_cancel = new Button();
      btn_ok = new Button();
      list_items = new ListBox();
      SuspendLayout();

      btn_cancel.AutoSize = true;
      btn_cancel.DialogResult = DialogResult.Cancel;
      btn_cancel.Location = new Point(197, 227);
      btn_cancel.Name = "btn_cancel";
      btn_cancel.Size = new Size(75, 23);
      btn_cancel.TabIndex = 1;
      btn_cancel.Text = "Cancel";
      btn_cancel.UseVisualStyleBackColor = true;
      btn_cancel.Click += btn_cancel_Click;

      btn_ok.AutoSize = true;
      btn_ok.Location = new Point(116, 227);
      btn_ok.Name = "btn_ok";
      btn_ok.Size = new Size(75, 23);
      btn_ok.TabIndex = 1;
      btn_ok.Text = "OK";
      btn_ok.UseVisualStyleBackColor = true;
      btn_ok.Click += btn_ok_Click;

      list_items.FormattingEnabled = true;
      list_items.Location = new Point(12, 12);
      list_items.Name = "list_items";
      list_items.Size = new Size(260, 199);
      list_items.TabIndex = 2;

      AcceptButton = btn_ok;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btn_cancel;
      ClientSize = new Size(284, 262);
      Controls.Add(list_items);
      Controls.Add(btn_ok);
      Controls.Add(btn_cancel);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Icon = (Icon)resources.GetObject("$this.Icon");
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "SelectBox";
      Text = "SelectBox";
      FormClosing += Form_FormClosing;
      Load += Form_Load;
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
