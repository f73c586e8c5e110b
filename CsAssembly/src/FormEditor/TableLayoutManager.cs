/*
 * Grid mode of the form editor. The constructor copies the selection sent from the server, builds
 * LayoutGrid from the form's GridInfo, wraps it in TableLayoutPanel and places each widget.
 * Adorners are only built once the panel loads, each on a placeholder grid. Selection methods
 * change the local lists, call RefreshAdorners and then send a select command. Size and move
 * methods change the grid, grow it with EnsureGridIsLargeEnough, send the whole layout with
 * UpdateViewModelFromGrid, and then send a select command that records the step. A widget drag
 * runs from StartMovingWidget through MouseMove, which steers DragScroll, to the button-up
 * handler, which finds the target cell with IndexAt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using IxteTia.Bridge;
using IxteTia.Controls;
using Rennetor.NData;
using Select = IxteTia.Bridge.FormEditorGridSelectCommand.Select;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// The grid mode of the form editor: lays the form's widgets out in its rows and columns, puts
    /// the cell, row, column, table and margin adorners over them, keeps the selection of rows,
    /// columns, cells and the table, and tells the server each change with a FormEditorGridSelect
    /// command (the selection and what was recorded) or a FormEditorGridChange command (the new
    /// layout).
    /// </summary>
    public class TableLayoutManager
    {
        private readonly FormEditorPanel panel;
        private readonly string viewID;
        private readonly List<FormEditorWidget> widgets;
        /// <summary>
        /// Every adorner put on the layer, of every kind, so BuildAdorners can take them all off
        /// again together with their placeholders; the typed lists below are the same adorners
        /// indexed by row, column or cell.
        /// </summary>
        private readonly List<Adorner> adorners = new List<Adorner>();
        /// <summary>
        /// Filled row by row, so with 3 columns the cell at row 1, column 2 sits at index 5.
        /// </summary>
        private readonly List<GridCellAdorner> cellAdorners = new List<GridCellAdorner>();
        private readonly List<GridRowAdorner> rowAdorners = new List<GridRowAdorner>();
        private readonly List<GridColumnAdorner> columnAdorners = new List<GridColumnAdorner>();
        /// <summary>
        /// Built in the same loop as rowAdorners, so index i of both lists belongs to row i;
        /// RefreshAdorners relies on this when it reads both with one index.
        /// </summary>
        private readonly List<GridRowHeaderAdorner> rowHeaderAdorners = new List<GridRowHeaderAdorner>();
        private readonly List<GridColumnHeaderAdorner> columnHeaderAdorners = new List<GridColumnHeaderAdorner>();
        private GridTableAdorner tableAdorner;
        private bool tableSelected;
        /// <summary>
        /// The widget whose frame and handles show; set only by SelectWidgetInCell, and cleared by
        /// ClearState and by RemoveWidget.
        /// </summary>
        private FrameworkElement selectedWidget;
        /// <summary>
        /// Not null only between StartMovingWidget and the left button's release; MouseMove feeds
        /// the scroller only while it is set.
        /// </summary>
        private FrameworkElement movingWidget;
        /// <summary>
        /// -1 means no anchor, and a span select then starts at the row or column clicked; toggling
        /// a row off leaves the anchor where it was.
        /// </summary>
        private int anchorRow = -1;
        private int anchorColumn = -1;
        /// <summary>
        /// Null means no anchor, and a rectangle select then covers only the clicked cell.
        /// </summary>
        private KeyValuePair<int, int>? anchorCell;

        public MainWindow MainWindow { get { return panel.MainWindow; } }
        /// <summary>The panel on the layout canvas that holds the grid and, around it, the header bands.</summary>
        public Grid TableLayoutPanel { get; private set; }
        /// <summary>The form's rows and columns, with the widgets in their cells.</summary>
        public Grid LayoutGrid { get; private set; }
        /// <summary>
        /// Built on the panel, which DragScroller uses as its scroll viewer.
        /// </summary>
        public DragScroller DragScroll { get; private set; }
        public List<int> SelectedRows { get; private set; }
        public List<int> SelectedColumns { get; private set; }
        public List<KeyValuePair<int, int>> SelectedCells { get; private set; }
        public bool InheritsColumns { get; private set; }
        public bool IsHorizontallyResizable { get { return panel.Form.IsHorizontallyResizeable; } }
        public bool IsVerticallyResizable { get { return panel.Form.IsVerticallyResizeable; } }
        public int HorizontalMargin { get { return panel.HorizontalMargin; } }
        public int VerticalMargin { get { return panel.VerticalMargin; } }

        public TableLayoutManager(FormEditorPanel panel, NFormEditor nData, List<FormEditorWidget> widgets)
        {
            this.panel = panel;
            this.widgets = widgets;
            viewID = nData.ViewContainer;
            InheritsColumns = nData.InheritsColumns;
            // The lists are copied, so later local changes do not touch the lists in nData.
            SelectedRows = new List<int>(nData.SelectedRows);
            SelectedColumns = new List<int>(nData.SelectedColumns);
            // Each entry of nData.SelectedCells is read as the row at index 0 and the column at
            // index 1.
            SelectedCells = nData.SelectedCells.Select(c => new KeyValuePair<int, int>(c[0], c[1])).ToList();
            DragScroll = new DragScroller(panel);

            // Left and top alignment keep the grid at the size of its rows and columns instead of
            // stretching it over the panel.
            LayoutGrid = new Grid { HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top, Background = Brushes.White };
            GridInfo gridInfo = panel.Form.GridInfo;
            foreach (GridLength length in gridInfo.RowLengths)
            {
                LayoutGrid.RowDefinitions.Add(new RowDefinition { Height = length });
            }
            foreach (GridLength length in gridInfo.ColumnLengths)
            {
                LayoutGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = length });
            }
            // A width or height of 0 or less is not set, so the grid keeps a NaN size and follows
            // its content; EnsureGridIsLargeEnough leaves such a size alone.
            if (gridInfo.Width > 0)
            {
                LayoutGrid.Width = gridInfo.Width;
            }
            if (gridInfo.Height > 0)
            {
                LayoutGrid.Height = gridInfo.Height;
            }
            TableLayoutPanel = new Grid();
            TableLayoutPanel.Children.Add(LayoutGrid);
            // No adorners exist yet at this point, so this only sets the grid's margin.
            UpdateMargins();
            foreach (FormEditorWidget widget in widgets)
            {
                PlaceWidget(widget);
            }
            TableLayoutPanel.MouseMove += (s, e) => { if (movingWidget != null) ScrollOnMouseDrag(e); };
            TableLayoutPanel.MouseLeftButtonUp += TableLayoutPanel_MouseLeftButtonUp;
            // Adorners need the adorner layer, which exists only once the grid is shown.
            TableLayoutPanel.Loaded += (s, e) => BuildAdorners();
        }

        public string getViewID()
        {
            return viewID;
        }

        /// <summary>
        /// The grid sits right of the row headers and below the column headers, each band
        /// followed by the form's margin.
        /// </summary>
        public void UpdateMargins()
        {
            // Example: with the 20-unit row header band and a horizontal margin of 8, the grid
            // starts 28 units from the left; the right and bottom always get 10.
            LayoutGrid.Margin = new Thickness(TableLayoutConstants.RowHeaderWidth + HorizontalMargin, TableLayoutConstants.ColumnHeaderHeight + VerticalMargin, 10, 10);
            // The margin and header adorners draw from the grid's position, so they must be
            // redrawn when it moves.
            foreach (Adorner adorner in adorners)
            {
                adorner.InvalidateVisual();
            }
        }

        public void PlaceWidget(FormEditorWidget widget)
        {
            FrameworkElement element = widget.Widget;
            LayoutInfo info = widget.LayoutInfo;
            Grid.SetRow(element, info.Row);
            Grid.SetColumn(element, info.Column);
            // A span of 0 in LayoutInfo becomes 1, so the widget still takes its cell and
            // GetControl can find it there.
            Grid.SetRowSpan(element, Math.Max(1, info.RowSpan));
            Grid.SetColumnSpan(element, Math.Max(1, info.ColumnSpan));
            element.HorizontalAlignment = info.HAlign;
            element.VerticalAlignment = info.VAlign;
            element.Margin = new Thickness(info.HorizontalMargin, info.VerticalMargin, info.HorizontalMargin, info.VerticalMargin);
            // Widgets take no clicks: the cell adorners above them select, move and resize them.
            element.IsHitTestVisible = false;
            // The method is safe to call again on a widget already placed: it re-applies the
            // layout without adding the widget twice to the list or to the grid.
            if (!widgets.Contains(widget))
            {
                widgets.Add(widget);
            }
            if (element.Parent == null)
            {
                LayoutGrid.Children.Add(element);
            }
        }

        /// <summary>
        /// Only the adorners' states are refreshed; the rows, columns and adorners stay as they
        /// are.
        /// </summary>
        public void RemoveWidget(FormEditorWidget widget)
        {
            widgets.Remove(widget);
            LayoutGrid.Children.Remove(widget.Widget);
            if (selectedWidget == widget.Widget)
            {
                selectedWidget = null;
            }
            RefreshAdorners();
        }

        /// <summary>
        /// One placeholder grid per cell, per row and per column carries that part's adorners; the
        /// row placeholders span all columns and the column placeholders all rows.
        /// </summary>
        private void BuildAdorners()
        {
            // Null when the grid has no adorner layer above it; nothing is built then.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(LayoutGrid);
            if (layer == null)
            {
                return;
            }
            // The margin and table adorners sit on LayoutGrid itself, which must stay; every other
            // adorned element is a placeholder of the previous build and is taken out of the grid.
            foreach (Adorner adorner in adorners)
            {
                layer.Remove(adorner);
                FrameworkElement placeholder = adorner.AdornedElement as FrameworkElement;
                if (placeholder != LayoutGrid)
                {
                    LayoutGrid.Children.Remove(placeholder);
                }
            }
            adorners.Clear();
            cellAdorners.Clear();
            rowAdorners.Clear();
            columnAdorners.Clear();
            rowHeaderAdorners.Clear();
            columnHeaderAdorners.Clear();

            int rows = LayoutGrid.RowDefinitions.Count;
            int columns = LayoutGrid.ColumnDefinitions.Count;
            Add(layer, new GridMarginAdorner(LayoutGrid, this));
            tableAdorner = Add(layer, new GridTableAdorner(LayoutGrid, this));
            for (int c = 0; c < columns; c++)
            {
                // The column's placeholder spans all rows, and at least one so that a grid without
                // rows still shows its columns.
                Grid placeholder = Placeholder(0, c, Math.Max(1, rows), 1);
                columnAdorners.Add(Add(layer, new GridColumnAdorner(placeholder, this, c)));
                columnHeaderAdorners.Add(Add(layer, new GridColumnHeaderAdorner(placeholder, c, this, LengthType(LayoutGrid.ColumnDefinitions[c].Width))));
                // Resize adorners are kept only in the shared list, so RefreshAdorners never
                // changes them; they are switched on here once.
                Add(layer, new GridResizeColumnAdorner(placeholder, c, this, LengthType(LayoutGrid.ColumnDefinitions[c].Width))).SetActive(true);
            }
            for (int r = 0; r < rows; r++)
            {
                Grid placeholder = Placeholder(r, 0, 1, Math.Max(1, columns));
                rowAdorners.Add(Add(layer, new GridRowAdorner(placeholder, this, r)));
                rowHeaderAdorners.Add(Add(layer, new GridRowHeaderAdorner(placeholder, r, this, LengthType(LayoutGrid.RowDefinitions[r].Height))));
                Add(layer, new GridResizeRowAdorner(placeholder, r, this, LengthType(LayoutGrid.RowDefinitions[r].Height))).SetActive(true);
            }
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    // Example: 2 rows and 3 columns give 6 cell adorners, on top of 3 column and 2
                    // row placeholders.
                    cellAdorners.Add(Add(layer, new GridCellAdorner(Placeholder(r, c, 1, 1), r, c, this)));
                }
            }
            // Applies the current selection to the adorners just built.
            RefreshAdorners();
        }

        /// <summary>
        /// Returns the adorner it was given, so a call can both register it and store it in a typed
        /// list.
        /// </summary>
        private T Add<T>(AdornerLayer layer, T adorner) where T : Adorner
        {
            layer.Add(adorner);
            adorners.Add(adorner);
            return adorner;
        }

        private Grid Placeholder(int row, int column, int rowSpan, int columnSpan)
        {
            Grid placeholder = new Grid { IsHitTestVisible = false };
            Grid.SetRow(placeholder, row);
            Grid.SetColumn(placeholder, column);
            Grid.SetRowSpan(placeholder, rowSpan);
            Grid.SetColumnSpan(placeholder, columnSpan);
            // A Z-index of -1 keeps each placeholder below the widgets that share its cell.
            Panel.SetZIndex(placeholder, -1);
            LayoutGrid.Children.Add(placeholder);
            return placeholder;
        }

        /// <summary>
        /// The header text of a row or column: "*" for a growing one, "auto" for one sized to its
        /// content, else its fixed size in pixels.
        /// </summary>
        public static string LengthType(GridLength length)
        {
            if (length.IsStar)
            {
                return "*";
            }
            // The cast truncates: a fixed length of 120.7 shows as "120".
            return length.IsAuto ? "auto" : ((int)length.Value).ToString();
        }

        private void RefreshAdorners()
        {
            for (int i = 0; i < rowAdorners.Count; i++)
            {
                // Rows and columns are lit by the selection, while their headers are always on.
                rowAdorners[i].SetActive(SelectedRows.Contains(i));
                rowHeaderAdorners[i].SetActive(true);
            }
            for (int i = 0; i < columnAdorners.Count; i++)
            {
                columnAdorners[i].SetActive(SelectedColumns.Contains(i));
                columnHeaderAdorners[i].SetActive(true);
            }
            foreach (GridCellAdorner cell in cellAdorners)
            {
                cell.SetCellAdorningActive(true);
                cell.SetSelected(IsCellSelected(cell.Row, cell.Column));
                // Every cell that the selected widget spans shows it, since GetControl returns the
                // same widget for each of them.
                cell.SetWidgetAdorningActive(selectedWidget != null && GetControl(cell.Row, cell.Column) == selectedWidget);
            }
            // Found by type in the shared list, as these two have no typed list of their own.
            foreach (Adorner adorner in adorners.Where(a => a is GridTableAdorner || a is GridMarginAdorner))
            {
                if (adorner is GridTableAdorner)
                {
                    ((GridTableAdorner)adorner).SetActive(true);
                    ((GridTableAdorner)adorner).SetSelected(tableSelected);
                }
                else
                {
                    ((GridMarginAdorner)adorner).SetActive(true);
                }
            }
        }

        /// <summary>
        /// The widget whose cell range covers the cell, or null for an empty cell.
        /// </summary>
        public FrameworkElement GetControl(int row, int column)
        {
            // Reads the grid's attached row, column and spans rather than LayoutInfo; when spans
            // overlap, the widget listed first wins.
            foreach (FormEditorWidget widget in widgets)
            {
                FrameworkElement element = widget.Widget;
                int r = Grid.GetRow(element), c = Grid.GetColumn(element);
                if (row >= r && row < r + Grid.GetRowSpan(element) && column >= c && column < c + Grid.GetColumnSpan(element))
                {
                    return element;
                }
            }
            return null;
        }

        private void Send(Select select, int number)
        {
            // The number is a row or column index, or 0 where the kind of selection needs none.
            MainWindow.CommandManager.Run(new FormEditorGridSelectCommand(MainWindow, viewID, select, number));
        }

        /// <summary>
        /// Changes only local state: it neither refreshes the adorners nor sends anything, and the
        /// anchors stay as they were.
        /// </summary>
        private void ClearState(bool keepRows, bool keepColumns)
        {
            if (!keepRows)
            {
                SelectedRows.Clear();
            }
            if (!keepColumns)
            {
                SelectedColumns.Clear();
            }
            SelectedCells.Clear();
            tableSelected = false;
            selectedWidget = null;
        }

        public void SelectRow(int row)
        {
            // Rows and columns are both cleared, so picking a row drops a selected column too.
            ClearState(false, false);
            SelectedRows.Add(row);
            anchorRow = row;
            RefreshAdorners();
            Send(Select.ROW, row);
        }

        public void ToggleRowSelected(int row)
        {
            // Remove tells whether the row was selected; if it was, it is now dropped and
            // REMOVEROW is sent. The cells and the table are left selected.
            bool selected = SelectedRows.Remove(row);
            if (!selected)
            {
                SelectedRows.Add(row);
                anchorRow = row;
            }
            RefreshAdorners();
            Send(selected ? Select.REMOVEROW : Select.ADDROW, row);
        }

        /// <summary>
        /// Selects the rows from the last row clicked to this one: the first as a new selection,
        /// the others added to it.
        /// </summary>
        public void SpanSelectRowsTo(int row)
        {
            // Example: anchor 5 and a click on row 2 give step -1 and rows 5, 4, 3 and 2; the
            // server gets ROW 5, which replaces its selection, and then ADDROW for 4, 3 and 2.
            int from = anchorRow < 0 ? row : anchorRow;
            ClearState(false, false);
            int step = row >= from ? 1 : -1;
            // The loop stops one step past the target, so the target row is included whichever way
            // the span runs.
            for (int r = from; r != row + step; r += step)
            {
                SelectedRows.Add(r);
            }
            RefreshAdorners();
            foreach (int r in SelectedRows)
            {
                // The anchor is not moved, so the next span select starts from the same row.
                Send(r == from ? Select.ROW : Select.ADDROW, r);
            }
        }

        public void SelectColumn(int column)
        {
            ClearState(false, false);
            SelectedColumns.Add(column);
            anchorColumn = column;
            RefreshAdorners();
            Send(Select.COLUMN, column);
        }

        public void ToggleColumnSelected(int column)
        {
            bool selected = SelectedColumns.Remove(column);
            if (!selected)
            {
                SelectedColumns.Add(column);
                anchorColumn = column;
            }
            RefreshAdorners();
            Send(selected ? Select.REMOVECOLUMN : Select.ADDCOLUMN, column);
        }

        public void SpanSelectColumnsTo(int column)
        {
            // Works like SpanSelectRowsTo: from the anchor to this column, with COLUMN for the
            // first and ADDCOLUMN for the rest.
            int from = anchorColumn < 0 ? column : anchorColumn;
            ClearState(false, false);
            int step = column >= from ? 1 : -1;
            for (int c = from; c != column + step; c += step)
            {
                SelectedColumns.Add(c);
            }
            RefreshAdorners();
            foreach (int c in SelectedColumns)
            {
                Send(c == from ? Select.COLUMN : Select.ADDCOLUMN, c);
            }
        }

        public bool IsCellSelected(int row, int column)
        {
            // KeyValuePair compares by key and value, so a new pair with the same row and column
            // matches.
            return SelectedCells.Contains(new KeyValuePair<int, int>(row, column));
        }

        public void SelectCell(int row, int column)
        {
            ClearState(false, false);
            SelectedCells.Add(new KeyValuePair<int, int>(row, column));
            // After ClearState the new cell is the only entry, so it becomes the anchor.
            anchorCell = SelectedCells[0];
            RefreshAdorners();
            MainWindow.CommandManager.Run(new FormEditorGridSelectCommand(MainWindow, viewID, Select.SETCELL, row, column));
        }

        public void AddSelectCell(int row, int column)
        {
            // Keeps the rows, columns and table as they were, and makes this cell the anchor for
            // the next rectangle.
            SelectedCells.Add(new KeyValuePair<int, int>(row, column));
            anchorCell = new KeyValuePair<int, int>(row, column);
            RefreshAdorners();
            MainWindow.CommandManager.Run(new FormEditorGridSelectCommand(MainWindow, viewID, Select.ADDCELL, row, column));
        }

        public void RemoveSelectCell(int row, int column)
        {
            SelectedCells.Remove(new KeyValuePair<int, int>(row, column));
            RefreshAdorners();
            MainWindow.CommandManager.Run(new FormEditorGridSelectCommand(MainWindow, viewID, Select.REMOVECELL, row, column));
        }

        /// <summary>
        /// Selects the rectangle of cells between the last cell clicked and this one.
        /// </summary>
        public void RectangleSelectCell(int row, int column)
        {
            // Example: anchor (1, 3) and a click on (2, 1) give rows 1 to 2 and columns 1 to 3,
            // six cells in all.
            KeyValuePair<int, int> anchor = anchorCell ?? new KeyValuePair<int, int>(row, column);
            List<int[]> cells = new List<int[]>();
            for (int r = Math.Min(row, anchor.Key); r <= Math.Max(row, anchor.Key); r++)
            {
                for (int c = Math.Min(column, anchor.Value); c <= Math.Max(column, anchor.Value); c++)
                {
                    cells.Add(new[] { r, c });
                }
            }
            SelectCells(cells.ToArray());
            // SelectCells made the top-left cell the anchor, so the old one is put back and the
            // next rectangle again turns around the cell first clicked.
            anchorCell = anchor;
        }

        /// <summary>
        /// Makes the given cells, and only them, the selection; the server gets the cells that
        /// were added and the ones that were dropped.
        /// </summary>
        public void SelectCells(int[][] cells)
        {
            // Duplicate cells in the input are dropped.
            List<KeyValuePair<int, int>> newCells = cells.Select(c => new KeyValuePair<int, int>(c[0], c[1])).Distinct().ToList();
            // Both differences must be taken before ClearState empties SelectedCells. Example: old
            // (0,0) and (0,1), new (0,1) and (1,1) give select (1,1) and deselect (0,0).
            int[][] select = newCells.Except(SelectedCells).Select(c => new[] { c.Key, c.Value }).ToArray();
            int[][] deselect = SelectedCells.Except(newCells).Select(c => new[] { c.Key, c.Value }).ToArray();
            ClearState(false, false);
            SelectedCells.AddRange(newCells);
            // An empty input clears the selection and the anchor, and every cell that was selected
            // goes to the server as deselected.
            anchorCell = newCells.Count > 0 ? newCells[0] : (KeyValuePair<int, int>?)null;
            RefreshAdorners();
            MainWindow.CommandManager.Run(new FormEditorGridSelectCommand(MainWindow, viewID, select, deselect));
        }

        /// <summary>
        /// Selects the cell and shows the frame and resize handles of the widget in it.
        /// </summary>
        public void SelectWidgetInCell(int row, int column)
        {
            SelectCell(row, column);
            // SelectCell cleared selectedWidget, so it is set afterwards; it stays null for an
            // empty cell, and then no frame shows.
            selectedWidget = GetControl(row, column);
            RefreshAdorners();
        }

        public void SelectTable()
        {
            ClearState(false, false);
            tableSelected = true;
            RefreshAdorners();
            Send(Select.TABLE, 0);
        }

        public void ClearAllSelections()
        {
            ClearSelection(false, false);
        }

        /// <summary>
        /// Clears the selection, keeping the selected rows or columns when asked.
        /// </summary>
        public void ClearSelection(bool keepRows, bool keepColumns)
        {
            ClearState(keepRows, keepColumns);
            RefreshAdorners();
            // When both flags are set, CLEAR_KEEPCOL is sent even though the rows are kept as
            // well.
            Send(keepColumns ? Select.CLEAR_KEEPCOL : keepRows ? Select.CLEAR_KEEPROW : Select.CLEAR, 0);
        }

        /// <summary>
        /// Takes the selection the server holds, without telling it back.
        /// </summary>
        public void SetSelection(IEnumerable<int> rows, IEnumerable<int> columns)
        {
            // The cells, the table, the selected widget and the anchors stay as they were.
            SelectedRows.Clear();
            SelectedRows.AddRange(rows);
            SelectedColumns.Clear();
            SelectedColumns.AddRange(columns);
            RefreshAdorners();
        }

        public bool IsMouseOnSelectedColumn(MouseEventArgs e)
        {
            // The pointer is mapped to a column by the widths measured on screen; outside the
            // columns IndexAt gives -1.
            return SelectedColumns.Contains(IndexAt(LayoutGrid.ColumnDefinitions.Select(d => d.ActualWidth), e.GetPosition(LayoutGrid).X));
        }

        public bool IsMouseOnSelectedRow(MouseEventArgs e)
        {
            return SelectedRows.Contains(IndexAt(LayoutGrid.RowDefinitions.Select(d => d.ActualHeight), e.GetPosition(LayoutGrid).Y));
        }

        /// <summary>
        /// The index of the row or column of the given sizes that holds the coordinate, or -1
        /// before the first and after the last. Example: sizes 10, 20 and coordinate 15 give 1.
        /// </summary>
        public static int IndexAt(IEnumerable<double> sizes, double coord)
        {
            // Each band is half open, so a coordinate on a border belongs to the later band: sizes
            // 10 and 20 give 1 for 10 and -1 for 30. Negative coordinates, and any band of size 0,
            // never match.
            int index = 0;
            double start = 0;
            foreach (double size in sizes)
            {
                if (coord >= start && coord < start + size)
                {
                    return index;
                }
                start += size;
                index++;
            }
            return -1;
        }

        public void SetGridWidth(double width)
        {
            // A negative size becomes 0.
            LayoutGrid.Width = Math.Max(0, width);
        }

        public void SetGridHeight(double height)
        {
            LayoutGrid.Height = Math.Max(0, height);
        }

        public void SetColumnWidth(int column, int width)
        {
            // The column becomes a fixed number of pixels, no longer star or auto.
            LayoutGrid.ColumnDefinitions[column].Width = new GridLength(width);
        }

        public void SetRowHeight(int row, int height)
        {
            LayoutGrid.RowDefinitions[row].Height = new GridLength(height);
        }

        public void SetColumnType(int column, string type)
        {
            // The header adorners may not be built yet, or may be fewer than the columns before a
            // rebuild, so an index past their count is skipped.
            if (column < columnHeaderAdorners.Count)
            {
                columnHeaderAdorners[column].SetColumnType(type);
            }
        }

        public void SetRowType(int row, string type)
        {
            if (row < rowHeaderAdorners.Count)
            {
                rowHeaderAdorners[row].SetRowType(type);
            }
        }

        /// <summary>
        /// Adds auto-sized rows and columns until every widget's cell range fits, and widens or
        /// heightens a grid of set size to hold its fixed rows and columns.
        /// </summary>
        public void EnsureGridIsLargeEnough()
        {
            bool grown = false;
            foreach (FormEditorWidget widget in widgets)
            {
                FrameworkElement element = widget.Widget;
                // Example: a widget in row 3 with a span of 2 needs 5 rows, so a 4-row grid gets
                // one auto row.
                while (LayoutGrid.RowDefinitions.Count < Grid.GetRow(element) + Grid.GetRowSpan(element))
                {
                    LayoutGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    grown = true;
                }
                while (LayoutGrid.ColumnDefinitions.Count < Grid.GetColumn(element) + Grid.GetColumnSpan(element))
                {
                    LayoutGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    grown = true;
                }
            }
            // Fixed columns count with their set width, all others with their last measured width,
            // which is 0 for a column added but not yet measured.
            double width = LayoutGrid.ColumnDefinitions.Sum(d => d.Width.IsAbsolute ? d.Width.Value : d.ActualWidth);
            double height = LayoutGrid.RowDefinitions.Sum(d => d.Height.IsAbsolute ? d.Height.Value : d.ActualHeight);
            // A NaN size means the grid follows its content and is left alone; a set size is only
            // ever raised here, never lowered.
            if (!double.IsNaN(LayoutGrid.Width) && LayoutGrid.Width < width)
            {
                LayoutGrid.Width = width;
            }
            if (!double.IsNaN(LayoutGrid.Height) && LayoutGrid.Height < height)
            {
                LayoutGrid.Height = height;
            }
            if (grown)
            {
                // New rows and columns need their own placeholders and adorners, so every adorner
                // is built again.
                BuildAdorners();
            }
        }

        /// <summary>
        /// Sends the grid as it now stands: rows, columns and the cell, size and alignment of each
        /// widget; a widget resized on one axis is named for it.
        /// </summary>
        public void UpdateViewModelFromGrid(bool leavingGridMode = false, bool addToUndo = true, string resizedHorizontally = null, string resizedVertically = null)
        {
            // The live grid and widget list go to the command, which reads the layout from them.
            MainWindow.CommandManager.Run(new FormEditorGridChangeCommand(MainWindow, viewID, LayoutGrid, widgets, HorizontalMargin, VerticalMargin,
                leavingGridMode, addToUndo, resizedHorizontally, resizedVertically));
        }

        /// <summary>
        /// The drag that GridCellAdorner starts: the widget follows the pointer to the cell where
        /// the button is released.
        /// </summary>
        public void StartMovingWidget(FrameworkElement widget, MouseEventArgs e)
        {
            movingWidget = widget;
            SetBeingMoved(true);
            // With the mouse captured, the release reaches the panel even if the pointer has left
            // it.
            TableLayoutPanel.CaptureMouse();
            // The scroller ticks every 100 ms and moves by the pointer position that MouseMove
            // keeps updating.
            DragScroll.Start(100);
        }

        private void SetBeingMoved(bool moved)
        {
            // Marks every cell that the moving widget spans, so it depends on movingWidget still
            // being set.
            foreach (GridCellAdorner cell in cellAdorners.Where(c => GetControl(c.Row, c.Column) == movingWidget))
            {
                cell.IsBeingMoved = moved;
            }
        }

        private void TableLayoutPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (movingWidget == null)
            {
                return;
            }
            // This must run before movingWidget is cleared, since it finds the cells through it.
            SetBeingMoved(false);
            FormEditorWidget widget = FormEditorPanel.GetEditorWidget(movingWidget);
            movingWidget = null;
            TableLayoutPanel.ReleaseMouseCapture();
            DragScroll.Stop();
            Point position = e.GetPosition(LayoutGrid);
            int row = IndexAt(LayoutGrid.RowDefinitions.Select(d => d.ActualHeight), position.Y);
            int column = IndexAt(LayoutGrid.ColumnDefinitions.Select(d => d.ActualWidth), position.X);
            // A release outside the grid gives -1 and moves nothing; a release in the widget's own
            // cell sends nothing either.
            if (widget != null && row >= 0 && column >= 0 && (row != widget.LayoutInfo.Row || column != widget.LayoutInfo.Column))
            {
                MoveWidgetToCell(widget, row, column);
            }
        }

        /// <summary>
        /// Puts the widget's top left corner in the cell, sends the new layout and records the
        /// move.
        /// </summary>
        public void MoveWidgetToCell(FormEditorWidget widget, int row, int column)
        {
            // Only the top-left cell changes; the spans stay, and EnsureGridIsLargeEnough adds
            // rows or columns when the widget now runs past the grid.
            widget.LayoutInfo.Row = row;
            widget.LayoutInfo.Column = column;
            Grid.SetRow(widget.Widget, row);
            Grid.SetColumn(widget.Widget, column);
            EnsureGridIsLargeEnough();
            UpdateViewModelFromGrid(false, true);
            // Sent after the layout change, naming the widget by its entity path and giving the
            // cell it went to.
            MainWindow.CommandManager.Run(new FormEditorGridSelectCommand(MainWindow, viewID, widget.EntityPath, row, column));
            RefreshAdorners();
        }

        /// <summary>
        /// Gives a widget a fixed width or height, as a drag on its handle does, and records it.
        /// </summary>
        public void SetWidgetSize(FormEditorWidget widget, int size, bool width)
        {
            if (width)
            {
                // A stretched widget switches to left alignment so its new width starts at the
                // cell's left edge; any other alignment is kept.
                widget.Widget.HorizontalAlignment = widget.Widget.HorizontalAlignment == HorizontalAlignment.Stretch ? HorizontalAlignment.Left : widget.Widget.HorizontalAlignment;
                widget.Widget.Width = size;
            }
            else
            {
                // In the same way, stretch becomes top alignment; any other vertical alignment is
                // kept.
                widget.Widget.VerticalAlignment = widget.Widget.VerticalAlignment == VerticalAlignment.Stretch ? VerticalAlignment.Top : widget.Widget.VerticalAlignment;
                widget.Widget.Height = size;
            }
            EnsureGridIsLargeEnough();
            // Only the axis that was resized names the widget, the other passes null.
            UpdateViewModelFromGrid(false, true, width ? widget.EntityPath : null, width ? null : widget.EntityPath);
            MainWindow.CommandManager.Run(new FormEditorGridSelectCommand(MainWindow, viewID, widget.EntityPath, size,
                width ? Select.RECORD_WIDGET_WIDTH : Select.RECORD_WIDGET_HEIGHT));
        }

        /// <summary>
        /// Gives a row or column a fixed size, as a drag on its header edge does, and records it.
        /// </summary>
        public void SetFixedSize(int index, int size, bool column)
        {
            if (column)
            {
                SetColumnWidth(index, size);
                // The header then shows the pixel count, the same text LengthType gives for a
                // fixed size.
                SetColumnType(index, size.ToString());
            }
            else
            {
                SetRowHeight(index, size);
                SetRowType(index, size.ToString());
            }
            EnsureGridIsLargeEnough();
            UpdateViewModelFromGrid(false, true);
            // Here the number sent is the row or column index; the size itself goes out with the
            // layout change above.
            Send(column ? Select.RECORD_COL_WIDTH : Select.RECORD_ROW_HEIGHT, index);
        }

        /// <summary>
        /// Gives the table a width or height, as a drag on its edge does, and records it.
        /// </summary>
        public void SetTableSize(int size, bool width)
        {
            if (width)
            {
                // The grid is not checked against its fixed rows and columns here, so it can end
                // up smaller than they are.
                SetGridWidth(size);
            }
            else
            {
                SetGridHeight(size);
            }
            UpdateViewModelFromGrid();
            // Unlike SetFixedSize, this sends the size itself and not an index.
            Send(width ? Select.RECORD_TABLE_WIDTH : Select.RECORD_TABLE_HEIGHT, size);
        }

        public void ScrollOnMouseDrag(MouseEventArgs e)
        {
            // Taken against the panel, the same scroll viewer the scroller moves.
            DragScroll.Position = e.GetPosition(panel);
        }

        /// <summary>
        /// The server's context menu for the selection, shown where the user asked for it.
        /// </summary>
        public void ContextMenuOpening(ContextMenu contextMenu, ContextMenuEventArgs e)
        {
            // Blocks until the server answers; with no menu in the answer the event is left
            // unhandled and keeps its default handling.
            var answer = MainWindow.CommandManager.RunAndWait(new GetContextMenuCommand(MainWindow));
            if (answer.Menu != null)
            {
                contextMenu.Visibility = Visibility.Visible;
                // The menu opens only when WidgetUtil reports that it built one.
                contextMenu.IsOpen = WidgetUtil.GetContextMenu(MainWindow, contextMenu, answer.Menu, null);
                e.Handled = true;
            }
        }

        /// <summary>
        /// While a drag runs, scrolls the form editor toward the edge the pointer is near.
        /// </summary>
        public class DragScroller
        {
            private const double Edge = 20;
            private const double Step = 10;
            private readonly ScrollViewer viewer;
            /// <summary>
            /// A DispatcherTimer ticks on the UI thread, so Scroll can touch the viewer directly.
            /// </summary>
            private readonly DispatcherTimer timer = new DispatcherTimer();

            /// <summary>The pointer in the scroll viewer's coordinates.</summary>
            public Point Position { get; set; }

            public DragScroller(ScrollViewer viewer)
            {
                this.viewer = viewer;
                // Starting at (20, 20) gives a step of 0 on both axes in a viewport of at least
                // 40, so a tick before the first mouse move does not scroll.
                Position = new Point(Edge, Edge);
                timer.Tick += (s, e) => Scroll();
            }

            public void Start(int interval)
            {
                timer.Interval = TimeSpan.FromMilliseconds(interval);
                timer.Start();
            }

            public void Stop()
            {
                timer.Stop();
                // Reset for the same reason, so a later Start does not scroll by a stale position.
                Position = new Point(Edge, Edge);
            }

            private void Scroll()
            {
                viewer.ScrollToHorizontalOffset(viewer.HorizontalOffset + ScrollStep(Position.X, viewer.ViewportWidth));
                viewer.ScrollToVerticalOffset(viewer.VerticalOffset + ScrollStep(Position.Y, viewer.ViewportHeight));
            }

            /// <summary>
            /// -10 within 20 units of the start or before it, +10 within 20 units of the end or
            /// past it, else 0.
            /// </summary>
            public static double ScrollStep(double coord, double viewport)
            {
                // Example: in a 500-unit viewport, 5 gives -10, 250 gives 0 and 490 gives +10,
                // since 490 is past 480; at 100 ms ticks that is 100 units a second.
                if (coord < Edge)
                {
                    return -Step;
                }
                return coord > viewport - Edge ? Step : 0;
            }
        }
    }
}
