/*
 * Draws a selection highlight for one table-layout row while active: a filled bar over the row
 * header strip to the left of the grid, and an outline that spans the header, the margin and the
 * row. Left presses change the row selection through the TableLayoutManager: Ctrl toggles this
 * row, Shift extends a span to it, and a plain press selects only this row. The manager supplies
 * the context menu contents.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace IxteTia.FormEditor
{
    /// <summary>   
    /// Adorner drawing a highlighted bar around a selected row.
    /// </summary>  
    public class GridRowAdorner : Adorner
    {
        private Grid grid;
        private TableLayoutManager tableLayoutManager;
        public bool IsActive { get; private set; }
        private int row;

        public GridRowAdorner(UIElement adornedElement, TableLayoutManager tableLayoutManager, int row) : base(adornedElement)
        {
            this.row = row;
            // The adorned element must be a Grid, or this cast throws.
            grid = (Grid)adornedElement;
            this.tableLayoutManager = tableLayoutManager;

            this.ContextMenu = new ContextMenu();
            this.MouseLeftButtonDown += GridRowAdorner_MouseButtonDown;
        }

        public void SetActive(bool isActive)
        {
            IsActive = isActive;
            this.InvalidateVisual();
        }

        private void GridRowAdorner_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Either left or right modifier key counts, and Ctrl wins when both Ctrl and Shift are
            // held.
            bool ctrlPressed = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            bool shiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);

            if (ctrlPressed)
            {
                tableLayoutManager.ToggleRowSelected(row);
            }
            else if (shiftPressed)
            {
                tableLayoutManager.SpanSelectRowsTo(row);
            }
            else
            {
                tableLayoutManager.SelectRow(row);
            }

        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (IsActive)
            {
                int margin = tableLayoutManager.HorizontalMargin;
                // The bar starts at -RowHeaderWidth - margin and is RowHeaderWidth wide, so it
                // ends at -margin and leaves the gap between header and grid unfilled.
                Rect r2 = new Rect(-TableLayoutConstants.RowHeaderWidth - margin, 0, TableLayoutConstants.RowHeaderWidth, grid.ActualHeight);
                SolidColorBrush brush = TableLayoutConstants.GetRowBrush();
                drawingContext.DrawRectangle(brush, null, r2);
                // The outline starts at the same left edge and is widened by header width plus
                // margin, so its right side lines up with the grid's right edge.
                Rect r1 = new Rect(-TableLayoutConstants.RowHeaderWidth - margin, 0, grid.ActualWidth + TableLayoutConstants.RowHeaderWidth + margin, grid.ActualHeight);
                Pen pen = TableLayoutConstants.GetRowPen();
                drawingContext.DrawRectangle(null, pen, r1);
            }
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            tableLayoutManager.ContextMenuOpening(this.ContextMenu, e);
        }
    }
}
