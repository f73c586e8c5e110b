namespace Rennetor.CadInterface.UserControls
{
    partial class ParameterSelectionDialog
    {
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle valueCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.doneButton = new System.Windows.Forms.Button();
            this.saveCheckBox = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.paramTreeDataGridView = new Rennetor.CadInterface.CsTreeGridView.TreeDataGridView();
            this.parameterNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.equationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transferToRennetorColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.featureColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rennetorParameterNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.paramTreeDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // doneButton
            // 
            this.doneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.doneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.doneButton.Location = new System.Drawing.Point(683, 477);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(69, 24);
            this.doneButton.TabIndex = 3;
            this.doneButton.Text = "Done";
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // saveCheckBox
            // 
            this.saveCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveCheckBox.AutoSize = true;
            this.saveCheckBox.Location = new System.Drawing.Point(9, 484);
            this.saveCheckBox.Name = "saveCheckBox";
            this.saveCheckBox.Size = new System.Drawing.Size(143, 17);
            this.saveCheckBox.TabIndex = 5;
            this.saveCheckBox.Text = "Save List In Inventor File";
            this.saveCheckBox.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // paramTreeDataGridView
            // 
            this.paramTreeDataGridView.AllowUserToAddRows = false;
            this.paramTreeDataGridView.AllowUserToDeleteRows = false;
            this.paramTreeDataGridView.AlternatingBackColor1 = System.Drawing.Color.White;
            this.paramTreeDataGridView.AlternatingBackColor2 = System.Drawing.Color.Gainsboro;
            this.paramTreeDataGridView.AlternatingColumnBackColor = true;
            valueCellStyle.BackColor = System.Drawing.Color.White;
            this.paramTreeDataGridView.AlternatingRowsDefaultCellStyle = valueCellStyle;
            this.paramTreeDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paramTreeDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.paramTreeDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.paramTreeDataGridView.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.paramTreeDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.paramTreeDataGridView.ColumnHeadersHeight = 35;
            this.paramTreeDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.parameterNameColumn,
            this.unitColumn,
            this.equationColumn,
            this.valueColumn,
            this.transferToRennetorColumn,
            this.featureColumn,
            this.rennetorParameterNameColumn});
            this.paramTreeDataGridView.ExpandOnDoubleClick = true;
            this.paramTreeDataGridView.IndentRow = true;
            this.paramTreeDataGridView.Location = new System.Drawing.Point(9, 12);
            this.paramTreeDataGridView.Name = "paramTreeDataGridView";
            this.paramTreeDataGridView.RowHeadersVisible = false;
            this.paramTreeDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.paramTreeDataGridView.ShowTreeLines = true;
            this.paramTreeDataGridView.Size = new System.Drawing.Size(743, 440);
            this.paramTreeDataGridView.TabIndex = 4;
            this.paramTreeDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.paramTreeDataGridView_CellDoubleClick);
            this.paramTreeDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.paramTreeDataGridView_CellFormatting);
            this.paramTreeDataGridView.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.paramTreeDataGridView_CellMouseEnter);
            this.paramTreeDataGridView.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.paramTreeDataGridView_CellMouseLeave);
            this.paramTreeDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.paramTreeDataGridView_KeyDown);
            this.paramTreeDataGridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.paramTreeDataGridView_MouseClick);
            // 
            // parameterNameColumn
            // 
            this.parameterNameColumn.HeaderText = "Parameter Name";
            this.parameterNameColumn.Name = "parameterNameColumn";
            this.parameterNameColumn.ReadOnly = true;
            // 
            // unitColumn
            // 
            this.unitColumn.HeaderText = "Unit";
            this.unitColumn.Name = "unitColumn";
            this.unitColumn.ReadOnly = true;
            // 
            // equationColumn
            // 
            this.equationColumn.HeaderText = "Equation";
            this.equationColumn.Name = "equationColumn";
            this.equationColumn.ReadOnly = true;
            // 
            // valueColumn
            // 
            this.valueColumn.HeaderText = "Nominal Value";
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.ReadOnly = true;
            // 
            // transferToRennetorColumn
            // 
            this.transferToRennetorColumn.HeaderText = "Add To RENNETOR Model";
            this.transferToRennetorColumn.Name = "transferToRennetorColumn";
            this.transferToRennetorColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.transferToRennetorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // featureColumn
            // 
            this.featureColumn.HeaderText = "Feature Name";
            this.featureColumn.Name = "featureColumn";
            this.featureColumn.ReadOnly = true;
            this.featureColumn.Visible = false;
            // 
            // rennetorParameterNameColumn
            // 
            this.rennetorParameterNameColumn.HeaderText = "RENNETOR Parameter Name";
            this.rennetorParameterNameColumn.Name = "rennetorParameterNameColumn";
            this.rennetorParameterNameColumn.ReadOnly = true;
            this.rennetorParameterNameColumn.Visible = false;
            // 
            // ParameterSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 509);
            this.Controls.Add(this.saveCheckBox);
            this.Controls.Add(this.paramTreeDataGridView);
            this.Controls.Add(this.doneButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RENNETOR Parameter Selection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParameterSelectionDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.paramTreeDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.ContextMenuStrip rightClickContextMenuSelection;
        private System.Windows.Forms.ContextMenuStrip rightClickContextMenuExpand;
        private CADParameters.ParameterUI parameterUI;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button doneButton;
        private CsTreeGridView.TreeDataGridView paramTreeDataGridView;
        private System.Windows.Forms.CheckBox saveCheckBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn parameterNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn equationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn transferToRennetorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn featureColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rennetorParameterNameColumn;
        private System.Windows.Forms.ToolTip toolTip1;
        private const string toolTipTextBase = " is consumed by ";
        private const string selectionText = "Select To Transfer To RENNETOR";
        private const string deSelectionText = "Deelect To Transfer To RENNETOR";
        private const string expandText = "Expand All";
        private const string collapseText = "Collapse All";
    }
}
