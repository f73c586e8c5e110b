/*
 * Holds one table row as an ordered list of cell models and turns each cell's Data property change
 * into a TableCellChangedEventArgs carrying the row and column. Each cell's ColumnIndex is kept
 * equal to its position, so the event reports the correct column. TableModel subscribes to the
 * row's event and sets RowIndex.
 */
namespace IxteTia.Controls
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;

    public class TableRowModel
    {
        public event TableModel.TableCellChangedHandler TableCellChanged;

        public ObservableCollection<TableCellModel> Data { get { return this.data; } }

        /// <summary>
        /// Set by TableModel.RowsChanged to the row's position in TableModel.Rows. It is used as
        /// the row number in every event this row raises.
        /// </summary>
        public int RowIndex { get; set; }

        private ObservableCollection<TableCellModel> data = new ObservableCollection<TableCellModel>();

        public TableRowModel()
        {
            this.data.CollectionChanged += this.CellAdded;
        }

        /// <summary>
        /// Subscribes to each added cell's PropertyChanged and renumbers ColumnIndex from the
        /// lowest changed position to the end. For a removed cell, its stored ColumnIndex, taken
        /// before renumbering, marks where the shift begins.
        /// </summary>
        private void CellAdded(object sender, NotifyCollectionChangedEventArgs evt)
        {
            switch (evt.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    int addStartChangedCell = this.Data.Count;
                    for (int z = 0; z < evt.NewItems.Count; z++)
                    {
                        var cell = evt.NewItems[z] as TableCellModel;

                        addStartChangedCell = Math.Min(addStartChangedCell, evt.NewStartingIndex + z);
                        cell.PropertyChanged += this.CellChanged;
                    }
                    // Rest of cells have new indexes. Update them so they are correct - Needed for events gotten from cells.
                    for (int z = addStartChangedCell; z < this.Data.Count; z++)
                    {
                        this.Data[z].ColumnIndex = z;
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    int removeStartChangedCell = this.Data.Count;
                    for (int z = 0; z < evt.OldItems.Count; z++)
                    {
                        var cell = evt.OldItems[z] as TableCellModel;
                        removeStartChangedCell = Math.Min(removeStartChangedCell, cell.ColumnIndex);
                    }
                    for (int z = removeStartChangedCell; z < this.Data.Count; z++)
                    {
                        this.Data[z].ColumnIndex = z;
                    }
                    break;
            }
        }

        /// <summary>
        /// Only a change to the Data property becomes a TableCellChangedEventArgs carrying
        /// RowIndex, the cell's ColumnIndex and its new value. Changes to other properties, such as
        /// Foreground or ToolTip, are ignored.
        /// </summary>
        private void CellChanged(object sender, PropertyChangedEventArgs evt)
        {            
            var cellData = sender as TableCellDataModel;
            switch (evt.PropertyName)
            {                
                case "Data":
                    TableCellChangedEventArgs e = new TableCellChangedEventArgs(RowIndex, cellData.ColumnIndex, cellData.Data);
                    this.TableCellChanged(e);
                    break;
                default:
                    return;
            }
        }
    }
}
