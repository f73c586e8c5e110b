namespace ExcelAddIn1
{
    using System.Windows.Forms;

    partial class LockDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.PictureBox pboxIcon;
        private System.Windows.Forms.Button btnResetOpen;
        private System.Windows.Forms.Button btnOpenReadOnly;
        internal System.Windows.Forms.Label labelMsg;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.pboxIcon = new System.Windows.Forms.PictureBox();
            this.btnResetOpen = new System.Windows.Forms.Button();
            this.btnOpenReadOnly = new System.Windows.Forms.Button();
            this.labelMsg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pboxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(444, 85);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pboxIcon
            // 
            this.pboxIcon.Location = new System.Drawing.Point(17, 21);
            this.pboxIcon.Name = "pboxIcon";
            this.pboxIcon.Size = new System.Drawing.Size(45, 45);
            this.pboxIcon.TabIndex = 1;
            this.pboxIcon.TabStop = false;
            // 
            // btnResetOpen
            // 
            this.btnResetOpen.Location = new System.Drawing.Point(238, 85);
            this.btnResetOpen.Name = "btnResetOpen";
            this.btnResetOpen.Size = new System.Drawing.Size(200, 26);
            this.btnResetOpen.TabIndex = 1;
            this.btnResetOpen.Text = "Reset lock and open";
            this.btnResetOpen.UseVisualStyleBackColor = true;
            this.btnResetOpen.Click += new System.EventHandler(this.btnResetOpen_Click);
            // 
            // btnOpenReadOnly
            // 
            this.btnOpenReadOnly.Location = new System.Drawing.Point(32, 85);
            this.btnOpenReadOnly.Name = "btnOpenReadOnly";
            this.btnOpenReadOnly.Size = new System.Drawing.Size(200, 26);
            this.btnOpenReadOnly.TabIndex = 0;
            this.btnOpenReadOnly.Text = "Open as read-only";
            this.btnOpenReadOnly.UseVisualStyleBackColor = true;
            this.btnOpenReadOnly.Click += new System.EventHandler(this.btnOpenReadOnly_Click);
            // 
            // labelMsg
            // 
            this.labelMsg.AutoSize = true;
            this.labelMsg.Location = new System.Drawing.Point(68, 21);
            this.labelMsg.Name = "labelMsg";
            this.labelMsg.Size = new System.Drawing.Size(171, 26);
            this.labelMsg.TabIndex = 4;
            this.labelMsg.Text = "The file was locked by user X at Y.\r\nWhat do you want to do?";
            // 
            // LockDialog
            // 
            this.AcceptButton = this.btnOpenReadOnly;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(544, 123);
            this.Controls.Add(this.labelMsg);
            this.Controls.Add(this.btnOpenReadOnly);
            this.Controls.Add(this.btnResetOpen);
            this.Controls.Add(this.pboxIcon);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LockDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LockDialog";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pboxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
