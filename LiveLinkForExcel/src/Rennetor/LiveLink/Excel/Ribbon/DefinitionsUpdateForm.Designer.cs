namespace Rennetor.LiveLink.Excel.Ribbon
{
    partial class DefinitionsUpdateForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.ListBox ParamRangesListBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.CheckBox UpdateVariableDefintionsCheckbox;
        private System.Windows.Forms.GroupBox paramRangesGroupBox;
        private System.Windows.Forms.GroupBox variablesGroupBox;
        private System.Windows.Forms.GroupBox functionsGroupBox;
        private System.Windows.Forms.CheckBox UpdateFunctionDefinitionsCheckbox;
        private System.Windows.Forms.ToolTip updateToolTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ParamRangesListBox = new System.Windows.Forms.ListBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.UpdateVariableDefintionsCheckbox = new System.Windows.Forms.CheckBox();
            this.paramRangesGroupBox = new System.Windows.Forms.GroupBox();
            this.variablesGroupBox = new System.Windows.Forms.GroupBox();
            this.functionsGroupBox = new System.Windows.Forms.GroupBox();
            this.UpdateFunctionDefinitionsCheckbox = new System.Windows.Forms.CheckBox();
            this.updateToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.paramRangesGroupBox.SuspendLayout();
            this.variablesGroupBox.SuspendLayout();
            this.functionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.Location = new System.Drawing.Point(246, 334);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(83, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ParamRangesListBox
            // 
            this.ParamRangesListBox.FormattingEnabled = true;
            this.ParamRangesListBox.Location = new System.Drawing.Point(7, 19);
            this.ParamRangesListBox.Name = "ParamRangesListBox";
            this.ParamRangesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ParamRangesListBox.Size = new System.Drawing.Size(304, 186);
            this.ParamRangesListBox.TabIndex = 2;
            this.updateToolTip.SetToolTip(this.ParamRangesListBox, "dfdf");
            this.ParamRangesListBox.SelectedIndexChanged += new System.EventHandler(this.ParamRangesListBox_SelectedIndexChanged);
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(157, 334);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(83, 23);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = "Update";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // UpdateVariableDefintionsCheckbox
            // 
            this.UpdateVariableDefintionsCheckbox.AutoSize = true;
            this.UpdateVariableDefintionsCheckbox.Location = new System.Drawing.Point(7, 19);
            this.UpdateVariableDefintionsCheckbox.Name = "UpdateVariableDefintionsCheckbox";
            this.UpdateVariableDefintionsCheckbox.Size = new System.Drawing.Size(61, 17);
            this.UpdateVariableDefintionsCheckbox.TabIndex = 7;
            this.UpdateVariableDefintionsCheckbox.Text = "Update";
            this.UpdateVariableDefintionsCheckbox.UseVisualStyleBackColor = true;
            this.UpdateVariableDefintionsCheckbox.CheckedChanged += new System.EventHandler(this.UpdateVariableDefintionsCheckbox_CheckedChanged);
            // 
            // paramRangesGroupBox
            // 
            this.paramRangesGroupBox.Controls.Add(this.ParamRangesListBox);
            this.paramRangesGroupBox.Location = new System.Drawing.Point(12, 12);
            this.paramRangesGroupBox.Name = "paramRangesGroupBox";
            this.paramRangesGroupBox.Size = new System.Drawing.Size(317, 211);
            this.paramRangesGroupBox.TabIndex = 9;
            this.paramRangesGroupBox.TabStop = false;
            this.paramRangesGroupBox.Text = "Parameters";
            // 
            // variablesGroupBox
            // 
            this.variablesGroupBox.Controls.Add(this.UpdateVariableDefintionsCheckbox);
            this.variablesGroupBox.Location = new System.Drawing.Point(12, 229);
            this.variablesGroupBox.Name = "variablesGroupBox";
            this.variablesGroupBox.Size = new System.Drawing.Size(317, 45);
            this.variablesGroupBox.TabIndex = 10;
            this.variablesGroupBox.TabStop = false;
            this.variablesGroupBox.Text = "Variables";
            // 
            // functionsGroupBox
            // 
            this.functionsGroupBox.Controls.Add(this.UpdateFunctionDefinitionsCheckbox);
            this.functionsGroupBox.Location = new System.Drawing.Point(13, 280);
            this.functionsGroupBox.Name = "functionsGroupBox";
            this.functionsGroupBox.Size = new System.Drawing.Size(317, 45);
            this.functionsGroupBox.TabIndex = 11;
            this.functionsGroupBox.TabStop = false;
            this.functionsGroupBox.Text = "Functions";
            // 
            // UpdateFunctionDefinitionsCheckbox
            // 
            this.UpdateFunctionDefinitionsCheckbox.AutoSize = true;
            this.UpdateFunctionDefinitionsCheckbox.Location = new System.Drawing.Point(7, 19);
            this.UpdateFunctionDefinitionsCheckbox.Name = "UpdateFunctionDefinitionsCheckbox";
            this.UpdateFunctionDefinitionsCheckbox.Size = new System.Drawing.Size(61, 17);
            this.UpdateFunctionDefinitionsCheckbox.TabIndex = 7;
            this.UpdateFunctionDefinitionsCheckbox.Text = "Update";
            this.UpdateFunctionDefinitionsCheckbox.UseVisualStyleBackColor = true;
            this.UpdateFunctionDefinitionsCheckbox.CheckedChanged += new System.EventHandler(this.UpdateFunctionDefinitionsCheckbox_CheckedChanged);
            // 
            // updateToolTip
            // 
            this.updateToolTip.AutomaticDelay = 50;
            this.updateToolTip.AutoPopDelay = 5000;
            this.updateToolTip.InitialDelay = 50;
            this.updateToolTip.ReshowDelay = 10;
            // 
            // DefinitionsUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 369);
            this.Controls.Add(this.functionsGroupBox);
            this.Controls.Add(this.variablesGroupBox);
            this.Controls.Add(this.paramRangesGroupBox);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkButton);
            this.Name = "DefinitionsUpdateForm";
            this.Text = "Update multiple";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParameterUpdateForm_FormClosing);
            this.Load += new System.EventHandler(this.ParameterUpdateForm_Load);
            this.paramRangesGroupBox.ResumeLayout(false);
            this.variablesGroupBox.ResumeLayout(false);
            this.variablesGroupBox.PerformLayout();
            this.functionsGroupBox.ResumeLayout(false);
            this.functionsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
