namespace Rennetor.CadInterface.UserControls
{
    partial class InformationDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.informationLabel = new System.Windows.Forms.Label();
            this.ok_Btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // informationLabel
            // 
            this.informationLabel.AutoSize = true;
            this.informationLabel.Location = new System.Drawing.Point(12, 9);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(84, 13);
            this.informationLabel.TabIndex = 0;
            this.informationLabel.Text = "informationLabel";
            // 
            // ok_Btn
            // 
            this.ok_Btn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ok_Btn.Location = new System.Drawing.Point(150, 34);
            this.ok_Btn.MaximumSize = new System.Drawing.Size(75, 23);
            this.ok_Btn.MinimumSize = new System.Drawing.Size(75, 23);
            this.ok_Btn.Name = "ok_Btn";
            this.ok_Btn.Size = new System.Drawing.Size(75, 23);
            this.ok_Btn.TabIndex = 1;
            this.ok_Btn.Text = "OK";
            this.ok_Btn.UseVisualStyleBackColor = true;
            this.ok_Btn.Click += new System.EventHandler(this.ok_btn_click);
            // 
            // InformationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(384, 69);
            this.Controls.Add(this.ok_Btn);
            this.Controls.Add(this.informationLabel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000,107);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 107);
            this.Name = "InformationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InformationDialog";
            this.Load += new System.EventHandler(this.InformationDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label informationLabel;
        private System.Windows.Forms.Button ok_Btn;
    }
}
