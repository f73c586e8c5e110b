namespace Rennetor.LiveLink.Excel.Ribbon
{
    public partial class ApplicationsOnServerForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label selectApplicationsLabel;

        private System.Windows.Forms.ListBox applicationsListBox;

        private System.Windows.Forms.Button cancelButton;

        private System.Windows.Forms.Button okButton;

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
            this.selectApplicationsLabel = new System.Windows.Forms.Label();
            this.applicationsListBox = new System.Windows.Forms.ListBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // selectApplicationsLabel
            // 
            this.selectApplicationsLabel.AutoSize = true;
            this.selectApplicationsLabel.Location = new System.Drawing.Point(13, 13);
            this.selectApplicationsLabel.Name = "selectApplicationsLabel";
            this.selectApplicationsLabel.Size = new System.Drawing.Size(114, 13);
            this.selectApplicationsLabel.TabIndex = 0;
            this.selectApplicationsLabel.Text = "Applications on server:";
            // 
            // applicationsListBox
            // 
            this.applicationsListBox.FormattingEnabled = true;
            this.applicationsListBox.Location = new System.Drawing.Point(16, 30);
            this.applicationsListBox.Name = "applicationsListBox";
            this.applicationsListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.applicationsListBox.Size = new System.Drawing.Size(292, 290);
            this.applicationsListBox.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(233, 326);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(152, 326);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // ApplicationsOnServerForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 359);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.applicationsListBox);
            this.Controls.Add(this.selectApplicationsLabel);
            this.Name = "ApplicationsOnServerForm";
            this.Text = "ApplicationsOnServerForm";
            this.Load += new System.EventHandler(this.ApplicationsOnServerForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
