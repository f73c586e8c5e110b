using System;

namespace ExcelAddIn1
{
    partial class ParameterUpdateForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ParamRangesListBox = new System.Windows.Forms.ListBox();
            this.WarningLabel = new System.Windows.Forms.Label();
            this.UpdateActionGroupBox = new System.Windows.Forms.GroupBox();
            this.UpdateWithSelectedRadioButton = new System.Windows.Forms.RadioButton();
            this.UpdateAllRadioButton = new System.Windows.Forms.RadioButton();
            this.OkButton = new System.Windows.Forms.Button();
            this.UpdateOtherDefinitionTypesCheckbox = new System.Windows.Forms.CheckBox();
            this.UpdateActionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.Location = new System.Drawing.Point(223, 317);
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
            this.ParamRangesListBox.Location = new System.Drawing.Point(12, 139);
            this.ParamRangesListBox.Name = "ParamRangesListBox";
            this.ParamRangesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ParamRangesListBox.Size = new System.Drawing.Size(294, 121);
            this.ParamRangesListBox.TabIndex = 2;
            this.ParamRangesListBox.SelectedIndexChanged += new System.EventHandler(this.ParamRangesListBox_SelectedIndexChanged);
            // 
            // WarningLabel
            // 
            this.WarningLabel.Location = new System.Drawing.Point(12, 6);
            this.WarningLabel.Name = "WarningLabel";
            this.WarningLabel.Size = new System.Drawing.Size(294, 37);
            this.WarningLabel.TabIndex = 3;
            this.WarningLabel.Text = "label1";
            // 
            // UpdateActionGroupBox
            // 
            this.UpdateActionGroupBox.Controls.Add(this.UpdateWithSelectedRadioButton);
            this.UpdateActionGroupBox.Controls.Add(this.UpdateAllRadioButton);
            this.UpdateActionGroupBox.Location = new System.Drawing.Point(12, 46);
            this.UpdateActionGroupBox.Name = "UpdateActionGroupBox";
            this.UpdateActionGroupBox.Size = new System.Drawing.Size(294, 73);
            this.UpdateActionGroupBox.TabIndex = 6;
            this.UpdateActionGroupBox.TabStop = false;
            this.UpdateActionGroupBox.Text = "Update Action";
            // 
            // UpdateWithSelectedRadioButton
            // 
            this.UpdateWithSelectedRadioButton.AutoSize = true;
            this.UpdateWithSelectedRadioButton.Location = new System.Drawing.Point(7, 43);
            this.UpdateWithSelectedRadioButton.Name = "UpdateWithSelectedRadioButton";
            this.UpdateWithSelectedRadioButton.Size = new System.Drawing.Size(186, 17);
            this.UpdateWithSelectedRadioButton.TabIndex = 2;
            this.UpdateWithSelectedRadioButton.TabStop = true;
            this.UpdateWithSelectedRadioButton.Text = "Update With Selected Parameters";
            this.UpdateWithSelectedRadioButton.UseVisualStyleBackColor = true;
            this.UpdateWithSelectedRadioButton.CheckedChanged += new System.EventHandler(this.UpdateWithSelectedRadioButton_CheckedChanged);
            // 
            // UpdateAllRadioButton
            // 
            this.UpdateAllRadioButton.AutoSize = true;
            this.UpdateAllRadioButton.Location = new System.Drawing.Point(7, 20);
            this.UpdateAllRadioButton.Name = "UpdateAllRadioButton";
            this.UpdateAllRadioButton.Size = new System.Drawing.Size(74, 17);
            this.UpdateAllRadioButton.TabIndex = 0;
            this.UpdateAllRadioButton.TabStop = true;
            this.UpdateAllRadioButton.Text = "Update All";
            this.UpdateAllRadioButton.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(223, 288);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(83, 23);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // UpdateOtherDefinitionTypesCheckbox
            // 
            this.UpdateOtherDefinitionTypesCheckbox.AutoSize = true;
            this.UpdateOtherDefinitionTypesCheckbox.Location = new System.Drawing.Point(19, 293);
            this.UpdateOtherDefinitionTypesCheckbox.Name = "UpdateOtherDefinitionTypesCheckbox";
            this.UpdateOtherDefinitionTypesCheckbox.Size = new System.Drawing.Size(178, 17);
            this.UpdateOtherDefinitionTypesCheckbox.TabIndex = 7;
            this.UpdateOtherDefinitionTypesCheckbox.Text = "Update Functions And Variables";
            this.UpdateOtherDefinitionTypesCheckbox.UseVisualStyleBackColor = true;
            this.UpdateOtherDefinitionTypesCheckbox.CheckedChanged += new System.EventHandler(this.UpdateOtherDefinitionTypesCheckbox_CheckedChanged);
            // 
            // ParameterUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 353);
            this.Controls.Add(this.UpdateOtherDefinitionTypesCheckbox);
            this.Controls.Add(this.UpdateActionGroupBox);
            this.Controls.Add(this.WarningLabel);
            this.Controls.Add(this.ParamRangesListBox);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OkButton);
            this.Name = "ParameterUpdateForm";
            this.Text = "Update All";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParameterUpdateForm_FormClosing);
            this.Load += new System.EventHandler(this.ParameterUpdateForm_Load);
            this.UpdateActionGroupBox.ResumeLayout(false);
            this.UpdateActionGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.ListBox ParamRangesListBox;
        private System.Windows.Forms.Label WarningLabel;
        private System.Windows.Forms.GroupBox UpdateActionGroupBox;
        private System.Windows.Forms.RadioButton UpdateWithSelectedRadioButton;
        private System.Windows.Forms.RadioButton UpdateAllRadioButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.CheckBox UpdateOtherDefinitionTypesCheckbox;
    }
}
