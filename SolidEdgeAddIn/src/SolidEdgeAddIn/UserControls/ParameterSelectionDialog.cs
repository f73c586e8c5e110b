/*
 * Lists parameters in a five-column tree grid and ties it to Solid Edge and the parameter handler.
 * Clicking a named row looks that variable up in the active document and, for a dimension, makes
 * it the only selected object. Clicking the last column's checkbox adds the name to the active
 * document's parameter list or removes it. The save checkbox forwards its state to the ribbon UI,
 * and resizing pads the grid with blank rows or trims them to fit the window.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;

using Rennetor.CadInterface.CsTreeGridView;
using Rennetor.SolidEdgeAddIn.CADParameters;
using SolidEdgeAddIn.UI;
using SolidEdgeFramework;
using SolidEdgeFrameworkSupport;

namespace SolidEdgeAddIn.UserControls
{
    public class ParameterSelectionDialog : Form
    {
        private RibbonUI ribbonUI;
        private SEParameterHandler _ParameterHandler;
        private IContainer components;
        private TreeDataGridView paramTreeDataGridView;
        private CheckBox saveCheckBox;

        /// <summary>
        /// The help button only shows because InitializeComponent turned MaximizeBox and
        /// MinimizeBox off; WinForms hides it otherwise.
        /// </summary>
        public ParameterSelectionDialog(RibbonUI ribbonUI, SEParameterHandler parameterHandler)
        {
            this.ribbonUI = ribbonUI;
            this._ParameterHandler = parameterHandler;

            InitializeComponent();

            HelpButton = true;
        }

        public TreeDataGridView ParamTreeDataGridView
        {
            get { return paramTreeDataGridView; }
        }

        /// <summary>
        /// Changing Checked raises CheckStateChanged, so this also calls the ribbon UI's
        /// SetSaveInCadFileFlag whenever the value actually changes.
        /// </summary>
        public void SetSaveCheckBox(bool flag)
        {
            this.saveCheckBox.Checked = flag;
        }

        /// <summary>
        /// The header row (index -1) is ignored. A click on any column except 4 reads the name in
        /// column 1 and stops on blank padding rows.
        /// </summary>
        private void paramTreeDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            DataGridViewCell gridViewCell = paramTreeDataGridView.CurrentCell;
            SolidEdgeFramework.Application app = _ParameterHandler.Application;
            SolidEdgeDocument doc = (SolidEdgeDocument)app.ActiveDocument;
            if (gridViewCell != null)
            {
                // Clicking the type column selects the whole row.
                if (paramTreeDataGridView.Columns[e.ColumnIndex].Index == 0)
                {
                    paramTreeDataGridView.Rows[e.RowIndex].Selected = true;
                }
            }
            
            if (paramTreeDataGridView.Columns[e.ColumnIndex].Index != 4)
            {
                string paramName = (string)paramTreeDataGridView.Rows[e.RowIndex].Cells[1].Value;
                if (paramName == null)
                {
                    return;
                }

                Variables vars = (Variables)doc.Variables;
                VariableList varlist = (VariableList)vars.Query(paramName, null, null, true);
                SelectSet selectSet = app.ActiveSelectSet;

                // If the query finds nothing, the current selection is left as it is. If the first
                // match is a Dimension, it alone becomes selected through a new highlight set;
                // otherwise the selection is cleared.
                if (varlist.Count > 0)
                {
                    Dimension Variable_ = varlist.Item(1) as Dimension;
                    if (Variable_ != null)
                    {
                        HighlightSets highlightSets =  doc.HighlightSets;
                        HighlightSet highlightSet = highlightSets.Add();
                        highlightSet.AddItem(Variable_);
                        selectSet.RemoveAll();
                        selectSet.Add(highlightSet.Item(1)); //Item is the items inserted
                    } else
                    {
                        selectSet.RemoveAll(); //Deselect all as prevoius selection do not belong to priamter list.
                    }
                }
            }
                
        }

        /// <summary>
        /// Padding rows hold a text cell in column 4, so the cast gives null and they are skipped,
        /// as are read-only cells. The checkbox is flipped by hand, and the change is mirrored to
        /// the handler.
        /// </summary>
        private void paramTreeDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            TreeDataGridViewCheckBoxCell cell = paramTreeDataGridView.CurrentCell as TreeDataGridViewCheckBoxCell;
            if (cell != null && paramTreeDataGridView.Columns[e.ColumnIndex].Index == 4 && !cell.ReadOnly)
            {
                if ((bool)cell.Value)
                {
                    cell.Value = false;

                    string paramName = (string)paramTreeDataGridView.Rows[e.RowIndex].Cells[1].Value;
                    this._ParameterHandler.RemoveFromParameterListForActiveDoc(paramName);
                }
                else
                {
                    cell.Value = true;

                    string paramName = (string)paramTreeDataGridView.Rows[e.RowIndex].Cells[1].Value;
                    this._ParameterHandler.AddToParameterListForActiveDoc(paramName);
                }
            }

        }

        private void saveCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            this.ribbonUI.SetSaveInCadFileFlag(this.saveCheckBox.Checked);
        }

        /// <summary>
        /// Aims for four rows fewer than fit in the window height, using the second row's height
        /// when there are at least two rows. For example, a height of 520 with 22-pixel rows gives
        /// 23, so the target is 19; with 10 rows, 9 blank rows are added.
        /// </summary>
        private void ParameterSelectionDialog_ResizeEnd(object sender, EventArgs e)
        {
            int RowCount = paramTreeDataGridView.Rows.Count;
            int RowHeight = RowCount > 1 ? paramTreeDataGridView.Rows[1].Height : paramTreeDataGridView.RowTemplate.Height;
            int ParSelHeight = this.Size.Height;
            int RowTotalDisplay = ParSelHeight / RowHeight;

            if (RowCount < RowTotalDisplay - 4)
            {
                int diffRow = RowTotalDisplay - 4 - RowCount;
                if (diffRow > 0)
                    paramTreeDataGridView.Rows.Add(diffRow);
                foreach (DataGridViewRow row in paramTreeDataGridView.Rows)
                {
                    // Blank rows get an empty text cell in column 4, so no checkbox shows and
                    // CellContentClick ignores them.
                    if ((string)row.Cells[1].Value == null)
                    {
                        row.Cells[4].ReadOnly = true;
                        row.Cells[4].Value = false;
                        row.Cells[4] = new DataGridViewTextBoxCell();
                        row.Cells[4].Value = "";
                    }
                }
            }
            else
            {
                // When the grid already reaches the target, all blank rows are dropped first, and
                // padding is added back only if the real rows fall short. For example, 25 rows
                // with 6 blanks and a target of 15 leaves 19 rows, unpadded.
                List<DataGridViewRow> toBeDeletedRec = new List<DataGridViewRow>();

                foreach (DataGridViewRow row in paramTreeDataGridView.Rows)
                {
                    if ((string)row.Cells[1].Value == null)
                    {
                        toBeDeletedRec.Add(row);
                    }
                }

                foreach (DataGridViewRow row in toBeDeletedRec)
                {
                    paramTreeDataGridView.Rows.Remove(row);
                }

                RowCount = paramTreeDataGridView.Rows.Count;
                if (RowCount < RowTotalDisplay - 4)
                {
                    int diffRow = RowTotalDisplay - 4 - RowCount;
                    if (diffRow > 0)
                        paramTreeDataGridView.Rows.Add(diffRow);
                }

                foreach (DataGridViewRow row in paramTreeDataGridView.Rows)
                {
                    if ((string)row.Cells[1].Value == null)
                    {
                        row.Cells[4].ReadOnly = true;
                        row.Cells[4].Value = false;
                        row.Cells[4] = new DataGridViewTextBoxCell();
                        row.Cells[4].Value = "";
                    }
                }
            }
        }

        /// <summary>
        /// Opens the help topic for this dialog's key through the Communication doc client.
        /// </summary>
        void ParameterSelectionDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            Communication.Communication.DocClient.DocRemoteClient.ShowHelp("livelinksolidedge_parameters");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handlers refer to columns by position in the AddRange order below: 0 is the type, 1
        /// the name and 4 the checkbox. Reordering the columns changes what those handlers read.
        /// </summary>
        private DataGridViewTextBoxColumn ParameterType;
        private DataGridViewTextBoxColumn ParameterName;
        private DataGridViewTextBoxColumn Value;
        private DataGridViewTextBoxColumn Formula;
        private DataGridViewCheckBoxColumn AddtoRENNETORModel;

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.saveCheckBox = new CheckBox();
            this.paramTreeDataGridView = new TreeDataGridView();
            this.ParameterType = new DataGridViewTextBoxColumn();
            this.ParameterName = new DataGridViewTextBoxColumn();
            this.Value = new DataGridViewTextBoxColumn();
            this.Formula = new DataGridViewTextBoxColumn();
            this.AddtoRENNETORModel = new DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.paramTreeDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // saveCheckBox
            // 
            this.saveCheckBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.saveCheckBox.AutoSize = true;
            this.saveCheckBox.Location = new System.Drawing.Point(12, 470);
            this.saveCheckBox.Name = "saveCheckBox";
            this.saveCheckBox.Size = new System.Drawing.Size(136, 17);
            this.saveCheckBox.TabIndex = 1;
            this.saveCheckBox.Text = "Save to Solid Edge File";
            this.saveCheckBox.UseVisualStyleBackColor = true;
            this.saveCheckBox.CheckStateChanged += new System.EventHandler(this.saveCheckBox_CheckStateChanged);
            // 
            // paramTreeDataGridView
            // 
            this.paramTreeDataGridView.AllowUserToAddRows = false;
            this.paramTreeDataGridView.AllowUserToDeleteRows = false;
            this.paramTreeDataGridView.AlternatingBackColor1 = SystemColors.AppWorkspace;
            this.paramTreeDataGridView.AlternatingBackColor2 = Color.LightGray;
            this.paramTreeDataGridView.AlternatingColumnBackColor = false;
            this.paramTreeDataGridView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.paramTreeDataGridView.BackgroundColor = SystemColors.Window;
            this.paramTreeDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.paramTreeDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.ParameterType,
            this.ParameterName,
            this.Value,
            this.Formula,
            this.AddtoRENNETORModel});
            
            this.paramTreeDataGridView.ExpandOnDoubleClick = false;
            this.paramTreeDataGridView.IndentRow = false;
            this.paramTreeDataGridView.Location = new System.Drawing.Point(2, 1);
            this.paramTreeDataGridView.Name = "paramTreeDataGridView";
            this.paramTreeDataGridView.RowHeadersVisible = false;
            this.paramTreeDataGridView.ShowTreeLines = true;
            this.paramTreeDataGridView.Size = new System.Drawing.Size(843, 463);
            this.paramTreeDataGridView.TabIndex = 0;
            this.paramTreeDataGridView.CellClick += new DataGridViewCellEventHandler(this.paramTreeDataGridView_CellClick);
            this.paramTreeDataGridView.CellContentClick += new DataGridViewCellEventHandler(this.paramTreeDataGridView_CellContentClick);
            //
            // ParameterType Column
            this.ParameterType.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.ParameterType.DefaultCellStyle = dataGridViewCellStyle1;
            this.ParameterType.HeaderText = "Type";
            this.ParameterType.Name = "ParameterType";
            this.ParameterType.ReadOnly = true;
            // 
            // ParameterName
            // 
            this.ParameterName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ParameterName.HeaderText = "Parameter Name";
            this.ParameterName.Name = "ParameterName";
            this.ParameterName.ReadOnly = true;
            // 
            // Value
            // 
            this.Value.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            // 
            // Formula 
            // 
            this.Formula.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Formula.HeaderText = "Formula";
            this.Formula.Name = "Formula";
            this.Formula.ReadOnly = true;
            // 
            // AddtoRENNETORModel
            // 
            this.AddtoRENNETORModel.HeaderText = "Add to RENNETOR Model";
            this.AddtoRENNETORModel.Name = "AddtoRENNETORModel";
            this.AddtoRENNETORModel.Resizable = DataGridViewTriState.True;
            this.AddtoRENNETORModel.SortMode = DataGridViewColumnSortMode.Automatic;
            this.AddtoRENNETORModel.Width = 178;
            // 
            // ParameterSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 499);
            this.Controls.Add(this.saveCheckBox);
            this.Controls.Add(this.paramTreeDataGridView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterSelectionDialog";
            this.ShowIcon = false;
            this.Text = "RENNETOR Parameter Selection";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ParameterSelectionDialog_HelpButtonClicked);
            this.ResizeEnd += new EventHandler(this.ParameterSelectionDialog_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.paramTreeDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
