/*
 * Lets the user tick which CAD parameters in a tree grid go to the RENNETOR model, then hands the
 * result to the ParameterUI given to the constructor. Callers fill the grid through
 * ParamTreeDataGridView, and this class reacts to grid events. A row's tick changes by
 * double-click, or by a right-click menu whose text is set just before it opens and decides
 * whether the selected rows are ticked or cleared. Read-only rows get an expand/collapse menu
 * instead. Whenever the dialog closes, the ticked names and the save flag are written back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Rennetor.CadInterface.UserControls
{
    public partial class ParameterSelectionDialog : Form
    {
        public ParameterSelectionDialog(CADParameters.ParameterUI parameterUI)
        {
            InitializeComponent();
            // Kept for ParameterSelectionDialog_FormClosing and SaveParameterList, which both run
            // when the dialog closes.
            this.parameterUI = parameterUI;

            // The selection menu holds exactly one item, which the handlers below reach as
            // Items[0]. The expand menu holds the Expand All and Collapse All items.
            rightClickContextMenuSelection = new ContextMenuStrip();            
            ToolStripMenuItem selectionMenuItem = 
                new ToolStripMenuItem(selectionText);
            selectionMenuItem.AutoSize = true;
            selectionMenuItem.Click += 
                new EventHandler(SelectMenuItem_Click);
            rightClickContextMenuSelection.Items.Add(selectionMenuItem);

            rightClickContextMenuExpand = new ContextMenuStrip();
            ToolStripMenuItem expandMenuItem =
                new ToolStripMenuItem(expandText);
            expandMenuItem.AutoSize = true;
            expandMenuItem.Click += 
                new EventHandler(ExpandMenuItem_Click);
            rightClickContextMenuExpand.Items.Add(expandMenuItem);

            ToolStripMenuItem collapseMenuItem = 
                new ToolStripMenuItem(collapseText);
            collapseMenuItem.AutoSize = true;
            collapseMenuItem.Click += 
                new EventHandler(CollapseMenuItem_Click);
            rightClickContextMenuExpand.Items.Add(collapseMenuItem);
        }

        public void SetSaveCheckBox(bool flag)
        {
            this.saveCheckBox.Checked = flag;
        }

        /// <summary>
        /// The handlers read cells by the column names "transferToRennetorColumn", "featureColumn",
        /// "parameterNameColumn" and "rennetorParameterNameColumn", so every row the caller adds
        /// carries those columns.
        /// </summary>
        public CsTreeGridView.TreeDataGridView ParamTreeDataGridView
        {
            get { return paramTreeDataGridView; }
        }

        private void ExpandMenuItem_Click(Object sender, EventArgs e)
        {
            paramTreeDataGridView.ExpandAllNodes();
        }

        private void CollapseMenuItem_Click(Object sender, EventArgs e)
        {
            paramTreeDataGridView.CollapseAllNodes();
        }

        private void SelectMenuItem_Click(Object sender, EventArgs e)
        {
            // The menu text is the only state carried from the right-click to this click.
            // deSelectionText means every editable selected row was already ticked, so this click
            // clears them; any other text ticks them.
            bool checkValue = true;
            if (rightClickContextMenuSelection.Items[0].Text ==
                deSelectionText)
            {
                checkValue = false;
            }

            // EndEdit commits the edit once the values are set. Read-only rows are skipped, so
            // node rows never receive a tick.
            paramTreeDataGridView.BeginEdit(true);
            foreach (DataGridViewRow row in paramTreeDataGridView.SelectedRows)
            {
                if (row.ReadOnly)
                {
                    continue;
                }

                DataGridViewCell selectedCheckBoxCell = 
                    row.Cells["transferToRennetorColumn"];
                selectedCheckBoxCell.Value = checkValue;
            }
            paramTreeDataGridView.EndEdit();
        }

        private void SetRightClickSelectionMenuItemText()
        {
            // Starts true, so an empty selection, or one whose rows are all read-only or hold null
            // check values, shows the deselect text. Example: two editable selected rows holding
            // true and false reach the false, break, and show selectionText unchecked.
            bool allChecked = true;
            foreach (DataGridViewRow row in paramTreeDataGridView.SelectedRows)
            {
                var cellValue = row.Cells["transferToRennetorColumn"].Value;
                if (cellValue == null)
                {
                    continue;
                }

                if (row.ReadOnly)
                {
                    continue;
                }

                if (!(bool)cellValue)
                {
                    allChecked = false;
                    break;
                }
            }

            if (allChecked)
            {
                rightClickContextMenuSelection.Items[0].Text =
                    deSelectionText;
                ((ToolStripMenuItem)
                    rightClickContextMenuSelection.Items[0]).Checked = true;
            }
            else
            {
                rightClickContextMenuSelection.Items[0].Text =
                    selectionText;
                ((ToolStripMenuItem)
                    rightClickContextMenuSelection.Items[0]).Checked = false;
            }
        }

        private void paramTreeDataGridView_CellDoubleClick(
            object sender,
            DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, and double-clicks there are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }

            CsTreeGridView.TreeDataGridViewNode row =
                (CsTreeGridView.TreeDataGridViewNode)
                paramTreeDataGridView.Rows[e.RowIndex];
            if (row == null || row.ReadOnly)
            {
                return;
            }

            CsTreeGridView.TreeDataGridViewCheckBoxCell transferToRennetorCell =
                (CsTreeGridView.TreeDataGridViewCheckBoxCell)
                paramTreeDataGridView.Rows[e.RowIndex].Cells["transferToRennetorColumn"];
            // Flips the tick of the clicked row, whichever of its columns was double-clicked.
            transferToRennetorCell.Value = !(bool)transferToRennetorCell.Value;
        }

        /// <summary>
        /// Collects the hidden RENNETOR names of ticked editable rows. An empty list is still saved
        /// when nothing is ticked.
        /// </summary>
        private void SaveParameterList()
        {
            List<string> paramList = new List<string>();
            foreach (DataGridViewRow rowTo in paramTreeDataGridView.Rows)
            {
                var transferToRennetorCell = rowTo.Cells["transferToRennetorColumn"];

                // The checks run in this order, so the (bool) cast is reached only for editable
                // cells with a non-null value. Read-only and empty cells stay out of the list.
                if (transferToRennetorCell.ReadOnly ||
                    !IsDataCell(transferToRennetorCell) ||
                    !(bool) transferToRennetorCell.Value)
                {
                    continue;
                }
                
                // The saved name comes from the hidden rennetorParameterNameColumn, not from the
                // visible parameterNameColumn.
                paramList.Add((string)rowTo.Cells["rennetorParameterNameColumn"].Value);
            }
            parameterUI.ParameterHandler.SaveParameterNameListForActiveDoc(paramList);
        }

        private void doneButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A cell counts as holding data when its Value is non-null.
        /// </summary>
        private bool IsDataCell(DataGridViewCell cell)
        {
            if (cell.Value == null)
            {
                return false;
            }
            return true;
        }

        //*********************************************************************************
        //Related ToolTip for row and column headers
        private void paramTreeDataGridView_CellFormatting(
            object sender,
            DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have row index -1 and no row to inspect.
            if (e.RowIndex == -1)
            {
                return;
            }

            //If data under column 1 does not exist, then assume it is the "root node". There should not be any tool tip associated with the root node. 
            if (!IsDataCell(paramTreeDataGridView.Rows[e.RowIndex].Cells[1]))
            {
                return;
            }
            // For data rows the grid's own cell tooltips are switched off. toolTip1, which
            // CellMouseEnter fills, becomes the only tooltip shown.
            paramTreeDataGridView.ShowCellToolTips = false;
        }

        private void ParameterSelectionDialog_FormClosing(
            object sender,
            FormClosingEventArgs e)
        {
            // Runs however the form closes, whether by the Done button, Escape or the title bar,
            // so the current ticks are saved every time. The list is saved before the flag is
            // passed on.
            SaveParameterList();
            parameterUI.SetSaveInCadFileFlag(saveCheckBox.Checked);
        }

        private void paramTreeDataGridView_MouseClick(
            object sender, 
            MouseEventArgs e)
        {
            // Only a single right click opens a menu; left clicks and double right clicks return
            // here.
            if (e.Button != MouseButtons.Right || e.Clicks != 1)
            {
                return;
            }

            DataGridView.HitTestInfo hit = 
                paramTreeDataGridView.HitTest(e.X, e.Y);
            
            // Clicks on headers, empty space or scroll bars open no menu.
            if (hit.Type != DataGridViewHitTestType.Cell)
            {
                return;
            }

            if (hit.RowIndex == -1)
            {
                return;
            }
            
            if (!paramTreeDataGridView.
                    Rows[hit.RowIndex].ReadOnly)
            {
                //Cell is a check box cell on the last coloumn which cannot be selected directly. 
                //Instead, user need to click one of the other cells.  
                //The MouseClick event is used for RButton click so
                //that user can select to show or not to show the parameter to
                //the RENNETOR model
                SetRightClickSelectionMenuItemText();
                rightClickContextMenuSelection.Show(
                    this, 
                    new System.Drawing.Point(e.X, e.Y));
            }
            else
            {
                //These nodes do not have any data to be "selected", 
                //so only provide the right click context
                //menu for expanding and collapsing
                rightClickContextMenuExpand.Show(
                    this, 
                    new System.Drawing.Point(e.X, e.Y));
            }
        }

        private void paramTreeDataGridView_KeyDown(
            object sender, 
            KeyEventArgs e)
        {
            // Closing here still raises ParameterSelectionDialog_FormClosing, so Escape saves the
            // list just as Done does.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void paramTreeDataGridView_CellMouseEnter(
            object sender, 
            DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            
            //If data under column 1 does not exist, then assume it is the 
            // "root node". There should not be any tool tip associated with
            // the root node. 
            if (!IsDataCell(paramTreeDataGridView.Rows[e.RowIndex].Cells[1]))
            {
                return;
            }

            // The hidden featureColumn holds what consumes the parameter. An empty string means
            // there is none, and the tooltip text is cleared.
            string recipient = (string)
                paramTreeDataGridView.Rows[e.RowIndex].
                    Cells["featureColumn"].Value;
            DataGridViewCell cell = e.ColumnIndex >= 0 ?
                paramTreeDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] :
                null;

            // Example: parameter "d1" with feature "Extrude1" gives the tooltip "d1 is consumed by
            // Extrude1". The empty case still sets the text, so a tooltip left from the previous
            // cell is replaced instead of kept.
            if (recipient != "")
            {
                string paramName = (string) paramTreeDataGridView.
                    Rows[e.RowIndex].Cells["parameterNameColumn"].Value;
                toolTip1.SetToolTip(paramTreeDataGridView,
                    paramName + toolTipTextBase + recipient);
                toolTip1.Active = true;
            }
            else
            {
                toolTip1.SetToolTip(
                    paramTreeDataGridView,
                    "");
                toolTip1.Active = true; 
            }
        }

        private void paramTreeDataGridView_CellMouseLeave(
            object sender,
            DataGridViewCellEventArgs e)
        {
            // Pairs with CellMouseEnter, which turns toolTip1 on again when the pointer reaches
            // the next data cell.
            toolTip1.Active = false; 
        }
    }
}
