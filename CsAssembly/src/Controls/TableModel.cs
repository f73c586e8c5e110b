/*
 * Keeps the row-and-cell data behind a WPF table widget in step with full table content
 * (NTableContent) and change lists (NTableDelta), and can send user edits out as commands.
 * TableModel builds TableRowModel rows of typed cell models according to its ColumnInfo list. It
 * also hands out Binding objects whose paths index into each row's Data collection. Deltas add
 * columns, add, update or remove rows and cells, remove columns, and set the selection and
 * headers. While a delta is applied, IsMute is set so the rebuilt cells raise no edit events. Rows
 * and cells store their own indexes so their change events can report a position.
 */
namespace IxteTia.Controls
{
    using System;
    using System.Linq;
    using System.Windows.Data;
    using Rennetor.Command;
    using IxteTia.Bridge;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Windows.Media;
    using Rennetor.NData;
    using System.Windows;

    public class TableModel : ITableCellEditable
    {
        public enum ColumnType { TEXT, TEXT_AUTO_COMPLETE, BOOLEAN, CHOICE, IMAGE }
        public delegate void TableCellChangedHandler(TableCellChangedEventArgs evt);

        public event TableCellChangedHandler TableCellChanged;
        /// <summary>
        /// Held weakly so the model does not keep the window alive; GetMainWindow returns null once
        /// the window is collected, and most methods then return without doing anything.
        /// </summary>
        protected WeakReference<MainWindow> mainWindowWeak;

        /// <summary>
        /// Set by ApplyChanges while deltas are applied; CellChanged drops every cell event while
        /// this is true.
        /// </summary>
        public bool IsMute { get; set; }
        /// <summary>
        /// Like IsMute, this makes CellChanged drop cell events, so no TableCellChanged listener
        /// runs while it is set.
        /// </summary>
        public bool TemporarilyOutOfFocus { get; set; }
        public bool MinWidthForColumns { get; set; }
        private readonly ObservableCollection<TableRowModel> rows = new ObservableCollection<TableRowModel>();

        /// <summary>
        /// Brush given to every cell this model creates; individual cells can later be recoloured
        /// through a content or delta Foregrounds entry.
        /// </summary>
        public Brush DefaultCellForeground { get; set; }

        public ObservableCollection<TableRowModel> Rows { get { return this.rows; } }
        /// <summary>
        /// The entry at index n gives the type and check-box icons of column n. Cell building reads
        /// it by column index, so it must stay parallel to each row's Data list and to the grid
        /// columns.
        /// </summary>
        public List<TableColumnInfo> ColumnInfo { get; private set; }

        /// <summary>
        /// The initial columns get no checked or unchecked icon. Only columns added later through a
        /// delta carry icons.
        /// </summary>
        public TableModel(MainWindow mainWindow, List<ColumnType> columnTypes, bool addCellChangedListener,
            string pathTag, string viewTag)
        {
            DefaultCellForeground = SystemColors.ControlTextBrush;
            this.mainWindowWeak = new WeakReference<MainWindow>(mainWindow);
            this.ColumnInfo = new List<TableColumnInfo>();

            foreach (ColumnType type in columnTypes)
            {
                this.ColumnInfo.Add(new TableColumnInfo(type, null, null));
            }

            // Hooked before any row exists, so every row added later has its cell events wired to
            // CellChanged and its RowIndex set.
            this.rows.CollectionChanged += this.RowsChanged;
            if (addCellChangedListener)
            {
                // Each edited cell that passes CellChanged becomes a WidgetTableChangeCommand run
                // through the window's CommandManager. The command carries the captured pathTag
                // and viewTag, the cell's change type, its row and column, and the new value. If
                // the window has been collected, the edit is dropped.
                this.TableCellChanged += (TableCellChangedEventArgs e) =>
                {
                    var cellModel = this.Rows.ElementAt(e.Row).Data.ElementAt(e.Column);
                    var window = this.GetMainWindow();
                    if (window != null)
                    {
                        window.CommandManager.Run(
                        new WidgetTableChangeCommand(window, pathTag, viewTag, cellModel.getDataChangeType(), e.Row, e.Column, e.NewValue));
                    }
                };
            }
        }

        /// <summary>
        /// Indexes straight into Rows and the row's cells, so an out-of-range row or column throws.
        /// </summary>
        public bool IsEditable(int row, int column)
        {
            return this.Rows[row].Data[column].IsEditable;
        }

        /// <summary>
        /// Binding paths are relative to a TableRowModel: for column 3 this yields "Data[3].Data",
        /// the Data property of the row's fourth cell. TwoWay lets edits in the grid write back
        /// into the cell model, which raises the PropertyChanged event that the row forwards.
        /// </summary>
        public Binding GetBinding(int column)
        {
            return new Binding("Data[" + column + "].Data") { Mode = BindingMode.TwoWay };
        }

        /// <summary>
        /// OneWay paths like this one only display a cell property. Only Data, SelectedChoice and
        /// IsEditable are bound TwoWay.
        /// </summary>
        public Binding GetCheckedIconBinding(int column)
        {
            return new Binding("Data[" + column + "].CheckedIcon") { Mode = BindingMode.OneWay };
        }

        public Binding GetUncheckedIconBinding(int column)
        {
            return new Binding("Data[" + column + "].UncheckedIcon") { Mode = BindingMode.OneWay };
        }

        public Binding GetChoicesBinding(int column)
        {
            return new Binding("Data[" + column + "].Choices") { Mode = BindingMode.OneWay };
        }

        /// <summary>
        /// Member path used to display each TableCellChoiceModel in a choice list, as opposed to
        /// the bound value.
        /// </summary>
        public string GetChoicesDescriptionPath()
        {
            return "Description";
        }

        /// <summary>
        /// TwoWay, so picking an entry in the choice list writes the chosen item back into the cell
        /// model.
        /// </summary>
        public Binding GetChoicesSelectedItemBinding(int column)
        {
            {
                return new Binding("Data[" + column + "].SelectedChoice") { Mode = BindingMode.TwoWay };
            }
        }

        public Binding GetImageBinding(int column)
        {
            return new Binding("Data[" + column + "].Icon") { Mode = BindingMode.OneWay };
        }

        /// <summary>
        /// Bound TwoWay, unlike the other display properties.
        /// </summary>
        public Binding GetEditableBinding(int column)
        {
            {
                return new Binding("Data[" + column + "].IsEditable") { Mode = BindingMode.TwoWay };
            }
        }

        public Binding GetForegroundBinding(int column)
        {
            return new Binding("Data[" + column + "].Foreground") { Mode = BindingMode.OneWay };
        }

        public Binding GetToolTipBinding(int column)
        {
            return new Binding("Data[" + column + "].ToolTip") { Mode = BindingMode.OneWay };
        }

        /// <summary>
        /// Replaces every row. Cell types come from ColumnInfo by column position, so each data row
        /// must be no wider than ColumnInfo. Foregrounds and tool tips are applied only after all
        /// rows are in Rows, because they address cells by row and column.
        /// </summary>
        public void SetTableContent(NTableContent nTableContent)
        {
            var mainWindow = this.GetMainWindow();
            if (mainWindow == null)
            {
                return;
            }

            // Clear table
            this.Rows.Clear();

            // Add table content
            for (int i = 0; i < nTableContent.Data.Count; i++)
            {
                var tableRow = new TableRowModel();
                for (int j = 0; j < nTableContent.Data[i].Length; j++)
                {
                    // Editable is indexed by column, then by row. A column with a single flag
                    // applies it to every row: with Editable[2] = { true } and five rows, every
                    // cell in column 2 is editable.
                    switch (this.ColumnInfo[j].ColumnType)
                    {
                        case ColumnType.CHOICE:
                            {
                                var choices = new List<TableCellChoiceModel>();
                                
                                // Choices for cell (i, j) are gathered from every ChoiceData entry
                                // whose Column is j. Each value at row i is paired with the
                                // description at the same position k.
                                foreach (var choiceColumn in nTableContent.ChoiceData)
                                {
                                    if (choiceColumn.Column == j)
                                    {
                                        var valuesAtEditCell = choiceColumn.GetValues(i);
                                        var descriptionsAtEditCell = choiceColumn.GetDescriptions(i);
                                        for (int k = 0; k < valuesAtEditCell.Count; k++)
                                        {
                                            choices.Add(new TableCellChoiceModel(this, descriptionsAtEditCell[k], valuesAtEditCell[k]));
                                        }
                                    }
                                }

                                tableRow.Data.Add(new TableCellComboBoxModel(
                                    this,
                                    nTableContent.Data[i][j],
                                    nTableContent.Editable[j].Length > i ? nTableContent.Editable[j][i] : nTableContent.Editable[j][0],
                                    choices,
                                    this.DefaultCellForeground));
                                break;
                            }
                        case ColumnType.IMAGE:
                            // The literal text "null" means the cell has no image; any other text
                            // is turned into an image source.
                            tableRow.Data.Add(new TableCellImageModel(this, "null" != nTableContent.Data[i][j] ?
                                WidgetUtil.GetImageSource(nTableContent.Data[i][j]) : null, this.DefaultCellForeground));
                            break;
                        case ColumnType.BOOLEAN:
                            tableRow.Data.Add(new TableCellCheckBoxModel(
                                this,
                                nTableContent.Data[i][j],
                                nTableContent.Editable[j].Length > i ? nTableContent.Editable[j][i] : nTableContent.Editable[j][0],
                                this.ColumnInfo[j].CheckedIcon,
                                this.ColumnInfo[j].UncheckedIcon,
                                this.DefaultCellForeground));
                            break;
                        case ColumnType.TEXT:
                        case ColumnType.TEXT_AUTO_COMPLETE:
                            tableRow.Data.Add(new TableCellTextModel(
                                this,
                                nTableContent.Data[i][j],
                                nTableContent.Editable[j].Length > i ? nTableContent.Editable[j][i] : nTableContent.Editable[j][0],
                                this.DefaultCellForeground));
                            break;
                        default:
                            continue;
                    }
                }
                this.Rows.Add(tableRow);
            }
            //Loop through all the table cells in this model and set the given foregrounds
            foreach (var foreground in nTableContent.Foregrounds)
            {
                // Each entry gives a row, column and colour, and the colour is turned into a brush
                // through the main window.
                this.Rows.ElementAt(foreground.Row).Data.ElementAt(foreground.Column).Foreground = NWidgetToWpf.GetColorBrush(mainWindow, foreground.Color);
            }
            //Loop through all the table cells in this model and set the given tool tip
            foreach (var toolTip in nTableContent.ToolTips)
            {
                this.Rows.ElementAt(toolTip.Row).Data.ElementAt(toolTip.Column).ToolTip = toolTip.Text;
            }
        }

        /// <summary>
        /// Fills the table with plain text cells that can never be edited, one per string, without
        /// looking at ColumnInfo. A null array only clears the table.
        /// </summary>
        public void SetTableContent(string[][] tableData)
        {
            // Clear table
            this.Rows.Clear();

            // Add table content
            if (tableData != null) {
                foreach (var row in tableData)
                {
                    var tableRow = new TableRowModel();
                    for (int i = 0; i < row.Length; i++)
                    {
                        tableRow.Data.Add(new TableCellTextModel(this, row[i], false, this.DefaultCellForeground));
                    }
                    this.Rows.Add(tableRow);
                }
            }
        }

        /// <summary>
        /// Each delta is applied in order. New columns are added first so later steps see them. A
        /// delta with full Content drops its removed columns and then rebuilds all rows. Any other
        /// delta adds and updates rows and cells before columns are removed, so their column
        /// positions still match. The mute flag is reset in finally, so a throwing delta cannot
        /// leave edit events switched off.
        /// </summary>
        public void ApplyChanges(Table table, List<NTableDelta> nTableDeltas)
        {
            this.IsMute = true;
            try
            {
                foreach (NTableDelta nTableDelta in nTableDeltas) // Loop through all the table deltas and apply a change for each
                {
                    this.AddColumns(table, nTableDelta);
                    if (nTableDelta.Content != null)
                    {
                        this.RemoveColumns(table, nTableDelta);
                        this.SetTableContent(nTableDelta.Content);
                    }
                    else
                    {
                        this.UpdateRowsAndCells(nTableDelta);
                        this.RemoveColumns(table, nTableDelta);
                    }
                    // NOSELECT leaves the current selection alone. A row of 0 or more selects that
                    // row at the given column, and any other negative row clears the row
                    // selection.
                    if (nTableDelta.Row != NTableDelta.NOSELECT)
                    {
                        if (nTableDelta.Row >= 0)
                        {
                            table.SetSelection(this.Rows.ElementAt(nTableDelta.Row), nTableDelta.Column);
                        }
                        else
                        {
                            table.SetSelection(null, nTableDelta.Column);
                        }
                    }
                    // Headers are set on both TableGrid and PopupTable, so the two grids show the
                    // same titles.
                    foreach (NTableHeader nTableHeader in nTableDelta.Headers)
                    {
                        table.TableGrid.Columns[nTableHeader.Column].Header = nTableHeader.Header;
                        table.PopupTable.Columns[nTableHeader.Column].Header = nTableHeader.Header;
                    }
                }
            }
            finally
            {
                this.IsMute = false;
            }            
        }

        /// <summary>
        /// Works on both TableGrid and PopupTable. It returns without change when RemovedColumns is
        /// null or the window is gone.
        /// </summary>
        private void RemoveColumns(Table table, NTableDelta nTableDelta)
        {
            MainWindow mainWindow = this.GetMainWindow();
            if (mainWindow == null)
            {
                return;
            }
            if (nTableDelta.RemovedColumns != null)
            {
                // Starts at Int32.MaxValue so an empty RemovedColumns list removes no grid
                // columns.
                int columnIndex = Int32.MaxValue;
                foreach (int removedColumn in nTableDelta.RemovedColumns)
                {
                    columnIndex = Math.Min(columnIndex, removedColumn);
                }
                // Every grid column from the lowest removed index onward is dropped, not just the
                // removed ones. With five columns and RemovedColumns {2}, grid columns 2, 3 and 4
                // go, and the surviving ones are rebuilt from MovedColumns below.
                while (table.TableGrid.Columns.Count > columnIndex)
                {
                    table.TableGrid.Columns.RemoveAt(columnIndex);
                    table.PopupTable.Columns.RemoveAt(columnIndex);
                }

                // Model data is removed one index at a time, in the order listed. Each RemoveAt
                // shifts the later entries of ColumnInfo and of every row left by one.
                foreach (int removedColumn in nTableDelta.RemovedColumns)
                {
                    this.ColumnInfo.RemoveAt(removedColumn);
                    foreach (TableRowModel row in this.Rows)
                    {
                        // Remove data from row (no binding is used!)
                        row.Data.RemoveAt(removedColumn);
                    }                        
                }

                // Each moved column is appended at the current end of both grids. With two grid
                // columns left, the first moved column is placed at 2 and the next at 3.
                foreach (NTableColumn movedColumn in nTableDelta.MovedColumns)
                {
                    columnIndex = table.TableGrid.Columns.Count;
                    NWidgetToWpf.AddATableColumn(mainWindow, movedColumn, columnIndex, table, table.TableGrid, this);
                    NWidgetToWpf.AddATableColumn(mainWindow, movedColumn, columnIndex, table, table.PopupTable, this);
                }
            }
        }

        /// <summary>
        /// New columns are always appended: each one's index is the ColumnInfo count at that
        /// moment. AddedColumnData is matched to AddedColumns by position (i). If there are fewer
        /// data entries, the column is added to the grids and ColumnInfo but no row gets a cell for
        /// it.
        /// </summary>
        private void AddColumns(Table table, NTableDelta nTableDelta)
        {
            MainWindow mainWindow = this.GetMainWindow();
            if (mainWindow == null)
            {
                return;
            }

            int i = 0;            
            foreach (NTableColumn nTableColumn in nTableDelta.AddedColumns)
            {
                var columnIndex = this.ColumnInfo.Count;
                NWidgetToWpf.AddATableColumn(mainWindow, nTableColumn, columnIndex, table, table.TableGrid, this);
                NWidgetToWpf.AddATableColumn(mainWindow, nTableColumn, columnIndex, table, table.PopupTable, this);
                // The ColumnInfo entry is added before the cells are built, because the switch
                // below reads it at columnIndex.
                this.ColumnInfo.Add(new TableColumnInfo(TableModel.GetColumnType(nTableColumn),
                                                        nTableColumn.CheckedIcon, nTableColumn.UncheckedIcon));

                if (nTableDelta.AddedColumnData.Count > i)
                {
                    NTableRowOrColumn nTableRowOrColumn = nTableDelta.AddedColumnData[i];
                    int j = 0;
                    // j counts existing rows in order, so row j takes Data[j] and Editable[j]. As
                    // in SetTableContent, a single Editable flag covers every row.
                    foreach (var tableRow in Rows)
                    {
                        switch (this.ColumnInfo[columnIndex].ColumnType)
                        {
                            case ColumnType.CHOICE:
                                var choices = new List<TableCellChoiceModel>();
                                
                                // Choice entries are matched on the new column's index, and the
                                // values and descriptions for row j are paired by position.
                                foreach (NTableChoiceColumn nTableChoice in nTableDelta.ChoiceData)
                                {
                                    if (nTableChoice.Column == columnIndex)
                                    {
                                        var valuesAtEditCell = nTableChoice.GetValues(j);
                                        var descriptionsAtEditCell = nTableChoice.GetDescriptions(j);
                                        for (int k = 0; k < valuesAtEditCell.Count; k++)
                                        {
                                            choices.Add(new TableCellChoiceModel(this, descriptionsAtEditCell[k], valuesAtEditCell[k]));
                                        }
                                    }
                                }

                                tableRow.Data.Add(new TableCellComboBoxModel(this, nTableRowOrColumn.Data[j], 
                                    nTableRowOrColumn.Editable.Length > j ? nTableRowOrColumn.Editable[j] : nTableRowOrColumn.Editable[0], 
                                    choices, this.DefaultCellForeground));
                                break;
                            case ColumnType.BOOLEAN:
                                tableRow.Data.Add(new TableCellCheckBoxModel(this, nTableRowOrColumn.Data[j],
                                    nTableRowOrColumn.Editable.Length > j ? nTableRowOrColumn.Editable[j] : nTableRowOrColumn.Editable[0], 
                                    this.ColumnInfo[columnIndex].CheckedIcon,
                                    this.ColumnInfo[columnIndex].UncheckedIcon, this.DefaultCellForeground));
                                break;
                            case ColumnType.IMAGE:
                                tableRow.Data.Add(new TableCellImageModel(this, "null" != nTableRowOrColumn.Data[j] ?
                                    WidgetUtil.GetImageSource(nTableRowOrColumn.Data[j]) : null, this.DefaultCellForeground));
                                break;
                            case ColumnType.TEXT:
                            case ColumnType.TEXT_AUTO_COMPLETE:
                                tableRow.Data.Add(new TableCellTextModel(this, nTableRowOrColumn.Data[j], 
                                    nTableRowOrColumn.Editable.Length > j ? nTableRowOrColumn.Editable[j] : nTableRowOrColumn.Editable[0], 
                                    this.DefaultCellForeground));
                                break;
                            default:
                                break;
                        }     
                        j++;
                    }
                    //Loop through all the table cells in the added columnand set the given foregrounds
                    foreach (var foreground in nTableRowOrColumn.Foregrounds)
                    {
                        // Foreground and tool tip entries carry their own row and column and are
                        // applied only after the new column has a cell in every row.
                        Rows.ElementAt(foreground.Row).Data.ElementAt(foreground.Column).Foreground 
                            = NWidgetToWpf.GetColorBrush(mainWindow, foreground.Color);
                    }
                    //Loop through all the table cells in the added columnand add the given tool tip
                    foreach (var toolTip in nTableRowOrColumn.ToolTips)
                    {
                        Rows.ElementAt(toolTip.Row).Data.ElementAt(toolTip.Column).ToolTip = toolTip.Text;
                    }
                }
                i++;
            }            
        }

        /// <summary>
        /// Adds the new rows, then applies cell updates, then removes rows. Cell updates therefore
        /// use row numbers that already include the appended rows.
        /// </summary>
        private void UpdateRowsAndCells(NTableDelta nTableDelta)
        {
            MainWindow mainWindow = this.GetMainWindow();
            if (mainWindow == null)
            {
                return;
            }

            //Add added rows to table and set their data
            foreach (NTableRowOrColumn nTableRow in nTableDelta.AddedRows)
            {
                var tableRow = new TableRowModel();
                // One cell is built per ColumnInfo entry, so a new row always matches the current
                // column layout. Its Data and Editable arrays are indexed by column here.
                for (int j = 0; j < this.ColumnInfo.Count; j++)
                {
                    switch (this.ColumnInfo[j].ColumnType)
                    {
                        case ColumnType.CHOICE:
                            var choices = new List<TableCellChoiceModel>();

                            List<string> values = null;
                            List<string> descriptions = null;

                            // A row's choices come from the first entry whose Column matches j. If
                            // there is none, the cell gets an empty choice list.
                            foreach (NTableColumnChoices nTableColumnChoices in nTableRow.Choices)
                            {
                                if (nTableColumnChoices.Column == j)
                                {
                                    values = nTableColumnChoices.Values;
                                    descriptions = nTableColumnChoices.Descriptions;
                                   
                                    for (int k = 0; k < values.Count; k++)
                                    {
                                        choices.Add(new TableCellChoiceModel(this, descriptions[k], values[k]));
                                    }
                                    break;
                                }
                            }

                            tableRow.Data.Add(new TableCellComboBoxModel(this, nTableRow.Data[j],
                                nTableRow.Editable.Length > j ? nTableRow.Editable[j] : nTableRow.Editable[0], 
                                choices, this.DefaultCellForeground));
                            break;
                        case ColumnType.BOOLEAN:
                            tableRow.Data.Add(new TableCellCheckBoxModel(this, nTableRow.Data[j], 
                                nTableRow.Editable.Length > j ? nTableRow.Editable[j] : nTableRow.Editable[0], 
                                this.ColumnInfo[j].CheckedIcon, this.ColumnInfo[j].UncheckedIcon, this.DefaultCellForeground));
                            break;
                        case ColumnType.IMAGE:
                            tableRow.Data.Add(new TableCellImageModel(this, "null" != nTableRow.Data[j] ?
                                WidgetUtil.GetImageSource(nTableRow.Data[j]) : null, this.DefaultCellForeground));
                            break;
                        case ColumnType.TEXT:
                        case ColumnType.TEXT_AUTO_COMPLETE:
                            tableRow.Data.Add(new TableCellTextModel(this, nTableRow.Data[j], 
                                nTableRow.Editable.Length > j ? nTableRow.Editable[j] : nTableRow.Editable[0], 
                                this.DefaultCellForeground));
                            break;
                        default:
                            continue;
                    }                    
                }
                //Loop through all the table cells in the added row and set the given foreground
                foreach (var foreground in nTableRow.Foregrounds)
                {
                    tableRow.Data.ElementAt(foreground.Column).Foreground = NWidgetToWpf.GetColorBrush(mainWindow, foreground.Color);
                }
                //Loop through all the table cells in the added row and add the given tool tip
                foreach (var toolTip in nTableRow.ToolTips)
                {
                    tableRow.Data.ElementAt(toolTip.Column).ToolTip = toolTip.Text;
                }
                this.Rows.Add(tableRow); //Add the rowModel after the cells have been set to avoid changing cell properties one by one
            }
            //Update cells
            foreach (NTableCellUpdate nTableCellUpdate in nTableDelta.CellUpdates)
            {
                // The addressed cell applies the update itself; IsMute, set by ApplyChanges, keeps
                // the resulting property changes from being sent out as edits.
                this.Rows.ElementAt(nTableCellUpdate.Row).Data.ElementAt(nTableCellUpdate.Col).ApplyChanges(nTableCellUpdate);
            }
            //Remove rows
            if (nTableDelta.RemovedRows != null)
            {
                // Indices are applied in the order listed. Each RemoveAt shifts later rows up one,
                // and RowsChanged renumbers them.
                foreach (int removedRow in nTableDelta.RemovedRows)
                {
                    this.Rows.RemoveAt(removedRow);
                }
            }
        }

        /// <summary>
        /// Keeps each row's RowIndex equal to its position in Rows, because cell events report that
        /// index. Other actions, such as the Reset raised by Clear, leave indexes alone. After a
        /// Clear the collection is empty, and each later Add renumbers from its own position.
        /// </summary>
        private void RowsChanged(object sender, NotifyCollectionChangedEventArgs evt)
        {
            switch (evt.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    int addStartChangedRow = this.Rows.Count;
                    for (int z = 0; z < evt.NewItems.Count; z++)
                    {
                        var tableRow = evt.NewItems[z] as TableRowModel;

                        // Renumbering starts at the lowest inserted position. Inserting one row at
                        // index 2 into five rows gives six, and rows 2 to 5 get RowIndex 2 to 5.
                        addStartChangedRow = Math.Min(addStartChangedRow, evt.NewStartingIndex + z);
                        // Each new row's cell events are routed through CellChanged, where the
                        // mute and focus flags are checked.
                        tableRow.TableCellChanged += this.CellChanged;
                    }
                    // Rest of rows has new indexes. Update their rows so they are correct - Needed for events gotten from rows.
                    for (int z = addStartChangedRow; z < this.Rows.Count; z++)
                    {
                        this.Rows[z].RowIndex = z;
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    int removeStartChangedRow = this.Rows.Count;
                    for (int z = 0; z < evt.OldItems.Count; z++)
                    {
                        var tableRow = evt.OldItems[z] as TableRowModel;
                        // A removed row is no longer in Rows, so its stored RowIndex, taken before
                        // renumbering, marks where the following rows start shifting.
                        removeStartChangedRow = Math.Min(removeStartChangedRow, tableRow.RowIndex);
                    }
                    for (int z = removeStartChangedRow; z < this.Rows.Count; z++)
                    {
                        this.Rows[z].RowIndex = z;
                    }
                    break;
            }
        }

        /// <summary>
        /// Single gate between row-level cell events and TableCellChanged subscribers, such as the
        /// command listener set up in the constructor.
        /// </summary>
        private void CellChanged(TableCellChangedEventArgs evt)
        {
            if (this.IsMute || this.TemporarilyOutOfFocus)
            {
                return;
            }
            if (this.TableCellChanged != null)
            {
                this.TableCellChanged(evt);
            }
        }

        /// <summary>
        /// Maps the column's data type to the matching ColumnType one to one. Any other value
        /// throws, so a column of an unknown kind is never added.
        /// </summary>
        public static ColumnType GetColumnType(NTableColumn nTableColumn)
        {
            switch(nTableColumn.DataType())
            {
                case NTableColumn.Type.BOOLEAN:
                    return ColumnType.BOOLEAN;
                case NTableColumn.Type.CHOICE:
                    return ColumnType.CHOICE;
                case NTableColumn.Type.IMAGE:
                    return ColumnType.IMAGE;
                case NTableColumn.Type.TEXT:
                    return ColumnType.TEXT;
                case NTableColumn.Type.TEXT_AUTO_COMPLETE:
                    return ColumnType.TEXT_AUTO_COMPLETE;
                default:
                    throw new Exception("Unknown column type.");
            }
        }
        /// <summary>
        /// Brush lookup for cells, done through the current main window.
        /// </summary>
        internal Brush GetColorBrush(NColor nColor)
        {
            MainWindow mainWindow = this.GetMainWindow();

            return NWidgetToWpf.GetColorBrush(mainWindow, nColor);
        }
        
        /// <summary>
        /// Gives null once the window has been collected.
        /// </summary>
        private MainWindow GetMainWindow()
        {
            MainWindow res;
            this.mainWindowWeak.TryGetTarget(out res);
            return res;
        }
    }

    /// <summary>
    /// Per-column settings: the column type picks which cell model is built. The two icon names are
    /// passed to check box cells in BOOLEAN columns.
    /// </summary>
    public class TableColumnInfo
    {
        public TableModel.ColumnType ColumnType { get; private set; }
        public string CheckedIcon { get; set; }
        public string UncheckedIcon { get; set; }
        public TableColumnInfo(TableModel.ColumnType columnType, string checkedIcon, string uncheckedIcon)
        {
            this.ColumnType = columnType;
            this.CheckedIcon = checkedIcon;
            this.UncheckedIcon = uncheckedIcon;
        }
    }
}
