/*
 * A DataGrid subclass that records clicked cell coordinates and gates editing through the view
 * model and an external-edit flag. It can batch selection-change notifications into one, and it
 * changes keyboard behaviour. Tab finds the next tab-stop cell in advance, realizing rows as
 * needed. Enter toggles editing. Typing in an expression-completion column starts editing and
 * stores the character and popup request in handlingState before BeginEdit is called. Win32 calls
 * turn a key into the character it would produce under the current keyboard state. While external
 * editing is open, keys on a focused cell are passed to ExternalWidget.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using RallaVik;
using System.Runtime.InteropServices;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Documents;

namespace IxteTia.Controls
{
    public class TableDataGrid : DataGrid
    {
        public const string PART_ShowHidePopupTable = "PART_ShowHidePopupTable";

        /// <summary>
        /// Both values are compared for equality with the pressed-modifier value, so each matches
        /// only when that one modifier is down.
        /// </summary>
        const int ShiftModifier = 512;
        const int ControlModifier = 1024;

        #region dependency properties

        /// <summary>
        /// Stored only; nothing in this class reads or updates it.
        /// </summary>
        public static readonly DependencyProperty SortedColumnProperty =
            DependencyProperty.Register("SortedColumn", typeof(int), typeof(TableDataGrid),
                new FrameworkPropertyMetadata(0));

        public int SortedColumn
        {
            get
            {
                return (int)GetValue(SortedColumnProperty);
            }
            set
            {
                SetValue(SortedColumnProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Set in OnMouseDown; both become -1 when no column or current item is found.
        /// </summary>
        public int SelectedColumn { get; private set; }
        public int SelectedRow { get; private set; }
        public bool IsInEditingMode { get; private set; }

        public IExternalWidget ExternalWidget { get; set; }

        bool isUpdatingSelection;

        public bool IsUpdatingSelection
        {
            get
            {
                return isUpdatingSelection;
            }

            set
            {
                // Setting true starts buffering added and removed cells. Setting false clears the
                // flag before raising one combined event, so OnSelectedCellsChanged passes it to
                // the base class instead of buffering it again. Setting the current value does
                // nothing.
                if (isUpdatingSelection != value)
                {
                    isUpdatingSelection = value;
                    if (value)
                    {
                        addedSelection = new List<DataGridCellInfo>();
                        removedSelection = new List<DataGridCellInfo>();
                    }
                    else
                    {
                        var e = new SelectedCellsChangedEventArgs(addedSelection, removedSelection);
                        addedSelection = null;
                        removedSelection = null;
                        this.OnSelectedCellsChanged(e);
                    }
                }
            }
        }

        List<DataGridCellInfo> addedSelection;
        List<DataGridCellInfo> removedSelection;
        
        /// <summary>
        /// While true, selection changes are dropped rather than buffered.
        /// </summary>
        public bool IsMute { get; set; }
        public bool IsExternalEditOpen { get; set; }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Runs after base measure, so row containers realized by it already exist and their
            // binding groups can be cleared.
            Size ret = base.MeasureOverride(availableSize);

            //We don't want to create a binding group in DataGrid
            //We can leave this assignment in MeasureOverride because it will be called before new items are added to DataGrid
            this.ItemBindingGroup = null;

            //Also, we need to reset the binding groups of rows. By then they already created the binding group so we need to do this in a 
            //later phase of layout
            foreach(var item in this.Items)
            {
                var row = this.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                if(row != null)
                {
                    row.BindingGroup = null;
                }
            }
            return ret;
        }

        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            base.OnBeginningEdit(e);

            // If the DataContext does not implement ITableCellEditable, every cell may be edited
            // unless an external edit is open.
            var viewModel = this.DataContext as ITableCellEditable;

            //If edit dialog is open or viewModel doesn't allow editing the specific cell, cancel editing
            if (this.IsExternalEditOpen || (viewModel != null && !viewModel.IsEditable(e.Row.GetIndex(), e.Column.DisplayIndex)))
            {
                e.Cancel = true;
            }

            // Reads Cancel after base handling, so a cancel made during base handling also leaves
            // the flag false.
            this.IsInEditingMode = !e.Cancel;
        }

        protected override void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            base.OnCellEditEnding(e);

            //Can not actually end editing when edit dialog is open
            if(this.IsExternalEditOpen)
            {
                // Cancelling keeps the cell in edit and leaves IsInEditingMode true while the
                // external editor is open.
                e.Cancel = true;
                return;
            }

            this.IsInEditingMode = false;
        }

        protected override void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
        {
            try
            {
                // The early return still runs the finally, so the tab flag is cleared even for
                // muted changes.
                if (IsMute)
                    return;

                if (!isUpdatingSelection)
                {
                    base.OnSelectedCellsChanged(e);

                    //Next selection after tabbing
                    if (enterEditOnNextCellChange)
                    {
                        // After Tab out of an edited cell, the first selection change that adds
                        // cells starts editing the new cell.
                        if (!IsInEditingMode && e.AddedCells.Count > 0)
                        {
                            this.BeginEdit();
                        }
                    }
                }
                else
                {
                    addedSelection.AddRange(e.AddedCells);
                    removedSelection.AddRange(e.RemovedCells);
                }
            }
            finally
            {
                // Cleared on every change, so the tab request applies only to the first change
                // after the key press.
                enterEditOnNextCellChange = false;
            }
        }


        /// <summary>
        /// Updates SelectedColumn and SelectedRow when the user right clicks anywhere on the grid.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            DependencyObject targetObject = (DependencyObject)e.OriginalSource;
            //When we right click on a text cell, the source is a Run element inside of FormattedTextBlock 
            if (targetObject is Run)
            {
                // A Run is not a Visual, so VisualTreeHelper.GetParent cannot start from it; the
                // walk starts from its logical parent.
                targetObject = ((Run)targetObject).Parent;
            }

            //Climb visual tree until we get to a DataGridCell
            while (targetObject != null && (targetObject is DataGridCell) == false && (targetObject is DataGridColumnHeader) == false)
            {
                targetObject = VisualTreeHelper.GetParent(targetObject);
            }

            if (targetObject == null)
                return;

            DataGridColumn column = null;

            if (targetObject is DataGridCell)
            {
                var cell = targetObject as DataGridCell;
                column = cell.Column;
            }

            if (targetObject is DataGridColumnHeader)
            {
                var header = targetObject as DataGridColumnHeader;
                column = header.Column;
            }

            if (column != null)
            {
                //This relies on the fact that the key column has DisplayIndex 0
                SelectedColumn = column.DisplayIndex;
            }
            else
            {
                SelectedColumn = -1;
            }

            if (this.CurrentItem != null)
            {
                //Get the index of the clicked item
                SelectedRow = this.Items.IndexOf(this.CurrentItem);
            }
            else
            {
                SelectedRow = -1;
            }

        }

        /// <summary>
        /// Per-keystroke instructions, cleared at the start of every preview key-down and filled in
        /// before BeginEdit is called.
        /// </summary>
        public TableHandlingState handlingState;
        bool enterEditOnNextCellChange;

        [DllImport("user32.dll")]
        public static extern int ToUnicode(uint wVirtKey, uint wScanCode, byte[] lpKeyState, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwszBuff, int cchBuff, uint wFlags);

        [DllImport("user32.dll")]
        public static extern bool GetKeyboardState(byte[] lpKeyState);

        [DllImport("user32.dll")]
        public static extern uint MapVirtualKey(uint uCode, MapType uMapType);
        
        public enum MapType : uint
        {
            MAPVK_VK_TO_VSC = 0x0,
            MAPVK_VSC_TO_VK = 0x1,
            MAPVK_VK_TO_CHAR = 0x2,
            MAPVK_VSC_TO_VK_EX = 0x3,
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The row comes from CurrentItem, and both column and row stay null when the key did
            // not come from inside a cell.
            handlingState.Clear();

            DataGridColumn column = null;
            DataGridRow row = null;
            DependencyObject targetObject = e.OriginalSource as DependencyObject;
            if (targetObject != null)
            {
                DataGridCell cell = targetObject as DataGridCell;
                if(cell == null)
                {
                    cell = WidgetUtil.GetParentOfType<DataGridCell>(targetObject);
                }
                if (cell != null)
                {
                    column = cell.Column;
                    row = (DataGridRow)this.ItemContainerGenerator.ContainerFromItem(this.CurrentItem);
                }
            }


            if (!IsExternalEditOpen)
            {
                if (e.Key == Key.Tab)
                {
                    if (IsInEditingMode)
                    {
                        // Makes the next selection change reopen the editor in the cell that Tab
                        // moves to.
                        this.enterEditOnNextCellChange = true;
                    }

                    int modifiers = KeyStroke.GetCurrentPressedKeyboardModifiers();

                    // Plain Tab or Shift+Tab only. The loop predicts where focus will land by
                    // stepping through display columns and wrapping rows, for example from the
                    // last of 3 columns in row 0 to column 0 of row 1. It stops at the first
                    // realized cell with IsTabStop, or sets setNone past the first or last row.
                    if (column != null && (modifiers == 0 || modifiers == ShiftModifier))
                    {
                        //Find the next selectable cell - after tab, will be placed on this cell
                        int direction = modifiers == ShiftModifier ? -1 : 1;
                        int columnIndex = column.DisplayIndex;
                        int rowIndex = row.GetIndex();

                        DataGridCell cell = null;
                        bool setNone = false;
                        do
                        {
                            columnIndex += direction;
                            if (columnIndex < 0)
                            {
                                columnIndex = this.Columns.Count - 1;
                                rowIndex--;

                                if (rowIndex < 0)
                                {
                                    setNone = true;
                                    break;
                                }
                            }
                            else if (columnIndex >= this.Columns.Count)
                            {
                                columnIndex = 0;
                                rowIndex++;

                                if (rowIndex >= this.Items.Count)
                                {
                                    setNone = true;
                                    break;
                                }
                            }

                            row = (DataGridRow)this.ItemContainerGenerator.ContainerFromIndex(rowIndex);
                            //If we didn't realize that row, do it now
                            if (row == null)
                            {
                                // Updating layout and scrolling realizes a virtualized row so its
                                // container can be fetched.
                                this.UpdateLayout();
                                this.ScrollIntoView(this.Items[rowIndex]);
                                row = (DataGridRow)this.ItemContainerGenerator.ContainerFromIndex(rowIndex);
                            }

                            //This might return 0 in case of DataGridCell is not realized
                            //Re-populate the cell container within the row
                            var rowCells = WidgetUtil.GetAllVisualChildrenOfType<DataGridCellsPresenter>(row);
                            if (rowCells.Count == 0)
                            {
                                // The cells presenter is made only by the layout pass that follows
                                // the scroll.
                                this.ScrollIntoView(row, this.ColumnFromDisplayIndex(columnIndex));
                                this.UpdateLayout();
                                rowCells = WidgetUtil.GetAllVisualChildrenOfType<DataGridCellsPresenter>(row);
                            }
                            // The cells presenter's generator uses collection order, so the
                            // display index is mapped through ColumnFromDisplayIndex and
                            // Columns.IndexOf.
                            cell = (DataGridCell)rowCells[0].ItemContainerGenerator.ContainerFromIndex(this.Columns.IndexOf(this.ColumnFromDisplayIndex(columnIndex)));
                        }
                        while (cell == null || !cell.IsTabStop);

                        // Landing on an expression-completion column records a tab marker for the
                        // editor that Tab is about to open.
                        if (!setNone && AttachedProperties.IsExpressionCompletionColumn(this.ColumnFromDisplayIndex(columnIndex)))
                        {
                            handlingState.characterToInsert = '\t';
                        }
                    }    
                }
                else if (e.Key == Key.Enter || e.Key == Key.Return)
                {
                    // Enter is always handled and returns before base handling, so the grid's own
                    // Enter navigation and the F2 check below never run for it.
                    e.Handled = true;

                    if (this.IsInEditingMode == false)
                    {
                        if (column != null && AttachedProperties.IsExpressionCompletionColumn(column))
                        {
                            handlingState.characterToInsert = '\t';
                        }
                        this.BeginEdit();
                        return;
                    }
                    else
                    {
                        this.CommitEdit();
                        return;
                    }
                }
                else if (e.OriginalSource is DataGridCell)
                {
                    //If the edited item is an expression, handle typing here
                    bool handleInput = AttachedProperties.IsExpressionCompletionColumn(column);

                    // Only for keys raised on the cell itself, not on an editor inside it, and
                    // only for expression-completion columns.
                    if (handleInput)
                    {
                        char charFromKey = GetCharFromKey(e.Key);
                        int keyboardModifiers = KeyStroke.GetCurrentPressedKeyboardModifiers();

                        //As soon as the user types any character, switch the cell into editing mode
                        //OR if the user presses [Ctrl]+[/]
                        bool shouldSwitchToEditMode = ((charFromKey != '\0' && !Char.IsControl(charFromKey)) 
                           || (keyboardModifiers == ControlModifier && e.Key == Key.Oem2)) && this.IsInEditingMode == false;

                        // Ctrl+Space and Ctrl+/ store a tab marker and request the popup. Any
                        // other printable key is stored as typed.
                        if (shouldSwitchToEditMode)
                        {
                            if (charFromKey == ' ' || e.Key == Key.Oem2)
                            {
                                if (keyboardModifiers == ControlModifier)
                                {
                                    handlingState.characterToInsert = '\t';
                                    handlingState.openPopup = true;
                                }
                                else
                                {
                                    handlingState.characterToInsert = charFromKey;
                                }
                            }
                            else
                            {
                                handlingState.characterToInsert = charFromKey;
                            }
                            this.BeginEdit();
                        }
                    }
                }
            }
            else if(ExternalWidget != null && Keyboard.FocusedElement is DataGridCell)
            {
                // External editing diverts the key to the widget, but only when focus is on a
                // cell.
                ExternalWidget.PreviewKeyDown(e);
            }

            //Handle F2 here and prevent WPF from doing anything. Because in Beginning edit we can not create the CompletionPopup
            //when the target is an externalWidget. So this would lead to a new cell editing with CompletionPopup in it.
            //This behavior is not acceptable for dialogs.
            if ((e.Key == Key.F2))
            {
                // Handling F2 before base processing stops the grid from starting its own edit.
                e.Handled = true;
                return;
            }

            base.OnPreviewKeyDown(e);
        }

        protected override void OnPreviewKeyUp(KeyEventArgs e)
        {
            // Key-up reaches the widget only while external editing is open and a cell has focus.
            if(IsExternalEditOpen && ExternalWidget != null && (Keyboard.FocusedElement is DataGridCell))
            {
                ExternalWidget.KeyUp(e);
            }
        }

        public static char GetCharFromKey(Key key)
        {
            // Uses the full keyboard state, so Shift and the active layout change the result. A
            // ToUnicode result of 1 gives that character, and 0 or -1 gives '\0'. Larger counts
            // keep only the first character of the two-character buffer.
            char ch = '\0';
            int virtualKey = KeyInterop.VirtualKeyFromKey(key);

            byte[] keyboardState = new byte[256];

            GetKeyboardState(keyboardState);
            uint scanCode = MapVirtualKey((uint)virtualKey, MapType.MAPVK_VK_TO_VSC);
            StringBuilder stringBuilder = new StringBuilder(2);

            int result = ToUnicode((uint)virtualKey, scanCode, keyboardState, stringBuilder, stringBuilder.Capacity, 0);
            switch (result)
            {
                case 1:
                    ch = stringBuilder[0];
                    break;
                case -1:
                    break;
                case 0:
                    break;
                // 2 or greater for dead keys, but this method is just a flag check
                default:
                    ch = stringBuilder[0]; // First char returned is the dead-key symbol; second char is the composed char (like 'á' or ô')
                    break;
            }

            return ch;
        }
    }

    /// <summary>
    /// Default values mean "nothing to do"; Clear restores them before each key is handled.
    /// </summary>
    public class TableHandlingState
    {
        public char characterToInsert = '\0';
        public int nextSelectionStartInCB = -1;
        public bool openPopup = false;

        public void Clear()
        {
            characterToInsert = '\0';
            nextSelectionStartInCB = -1;
            openPopup = false;
        }
    }
}
