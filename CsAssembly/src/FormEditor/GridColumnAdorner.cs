/*
 * Provides two adorners for a table-layout column cell. GridColumnAdorner, when active, draws a
 * tinted band over the column header area and one frame around the header and the cell.
 * GridColumnHeaderAdorner draws the header box, with a double arrow for a '*' column or the column
 * type as text. Both turn clicks into column selection on the shared TableLayoutManager: Ctrl
 * toggles, Shift extends a span, and a plain click selects the single column. Drawing lies above
 * the adorned grid, at negative y offsets of the header height plus the manager's vertical margin.
 */
using IxteTia;
using IxteTia.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// One per column cell; the column index is set once at construction and passed to every
    /// selection call.
    /// </summary>
    public class GridColumnAdorner : Adorner
    {
        Grid grid = null;
        TableLayoutManager tableLayoutManager;

        public bool IsActive { get; private set; }
        
        int column;

        /// <summary>
        /// The adorned element must be a Grid, or the cast throws InvalidCastException; the empty
        /// context menu is handed to the manager when it opens.
        /// </summary>
        public GridColumnAdorner(UIElement adornedElement, TableLayoutManager tableLayoutManager, int column) : base(adornedElement)
        {
            this.column = column;
            grid = (Grid)adornedElement;
            this.tableLayoutManager = tableLayoutManager;
            ContextMenu = new ContextMenu();
            MouseLeftButtonDown += GridColumnAdorner_MouseButtonDown;
        }

        /// <summary>
        /// Only switches drawing; an inactive adorner renders nothing.
        /// </summary>
        public void SetActive(bool isActive)
        {
            IsActive = isActive;
            InvalidateVisual();
        }

        /// <summary>
        /// Ctrl takes precedence over Shift when both are held; a plain click always reselects just
        /// this column.
        /// </summary>
        private void GridColumnAdorner_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool isCtrlDown = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            bool isShiftDown = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            
            if (isCtrlDown)
            {
                tableLayoutManager.ToggleColumnSelected(column);
            }
            else if (isShiftDown)
            {
                tableLayoutManager.SpanSelectColumnsTo(column);
            }
            else
            {
                tableLayoutManager.SelectColumn(column);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (IsActive)
            {
                int verticalMargin = tableLayoutManager.VerticalMargin;
                // The band sits above the cell, starting ColumnHeaderHeight plus the vertical
                // margin above y 0: a header of 20 and a margin of 4 place it from y -24 to -4.
                Rect headerRect = new Rect(0, -TableLayoutConstants.ColumnHeaderHeight - verticalMargin, grid.ActualWidth, TableLayoutConstants.ColumnHeaderHeight);
                SolidColorBrush headerBrush = TableLayoutConstants.GetRowBrush();
                drawingContext.DrawRectangle(headerBrush, null, headerRect);

                // Starts at the top of the header band and reaches the bottom of the cell,
                // enclosing the header, the margin gap and the cell in one outline.
                Rect adornedElementRect = new Rect(0, -TableLayoutConstants.ColumnHeaderHeight - verticalMargin, grid.ActualWidth, grid.ActualHeight + TableLayoutConstants.ColumnHeaderHeight + verticalMargin);
                Pen pen = TableLayoutConstants.GetRowPen();
                drawingContext.DrawRectangle(null, pen, adornedElementRect);
            }
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            // The manager decides how the menu is filled and whether it opens.
            tableLayoutManager.ContextMenuOpening(ContextMenu, e);
        }
    }

    /// <summary>
    /// Draws the header of one column and takes clicks on it; ColumnType is a size-rule text such
    /// as '*' or 'auto' that decides what is drawn.
    /// </summary>
    public class GridColumnHeaderAdorner : Adorner
    {
        Grid grid = null;
        TableLayoutManager tableLayoutManager;

        public bool IsActive { get; private set; }
        public int Column { get; private set; }
        public string ColumnType { get; private set; }

        public GridColumnHeaderAdorner(UIElement adornedElement, int column, TableLayoutManager tableLayoutManager, string columnType) : base(adornedElement)
        {
            grid = (Grid)adornedElement;
            Column = column;
            this.tableLayoutManager = tableLayoutManager;
            ColumnType = columnType;
            // Right clicks go through the same handler, so they change the selection the same way
            // a left click does.
            MouseLeftButtonDown += GridHeaderAdorner_MouseButtonDown;
            MouseRightButtonDown += GridHeaderAdorner_MouseButtonDown;
        }

        public void SetActive(bool isActive)
        {
            IsActive = isActive;
            InvalidateVisual();
        }

        public void SetColumnType(string columnType)
        {
            ColumnType = columnType;
            InvalidateVisual();
        }

        private void GridHeaderAdorner_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
	        bool isCtrlDown = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
	        bool isShiftDown = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);

            if (isCtrlDown)
            {
                tableLayoutManager.ToggleColumnSelected(Column);
            }
            else if (isShiftDown)
            {
                tableLayoutManager.SpanSelectColumnsTo(Column);
            }
            else if (!(tableLayoutManager.SelectedColumns.Count == 1 && tableLayoutManager.SelectedColumns.Contains(Column)))
            {
                tableLayoutManager.SelectColumn(Column);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (IsActive)
            {
                int arrowLength = TableLayoutConstants.ArrowLength;
                int headerheight = TableLayoutConstants.ColumnHeaderHeight;
                int verticalMargin = tableLayoutManager.VerticalMargin;
                Rect upperRect = new Rect(0, -headerheight - verticalMargin, grid.ActualWidth, headerheight);
                Pen pen = TableLayoutConstants.GetHeaderBorderPen();
                // The header fill differs when the manager reports inherited columns.
                SolidColorBrush headerBrush = tableLayoutManager.InheritsColumns ? TableLayoutConstants.GetInheritedHeaderBrush() : TableLayoutConstants.GetHeaderBrush();
                drawingContext.DrawRectangle(headerBrush, pen, upperRect);

                // '*' draws a line across the header at mid-height with an arrowhead at each end,
                // each head made of two strokes ArrowLength long. 'auto' draws only the box, and
                // any other type is drawn as text. ColumnType must not be null here, since Equals
                // is called on it.
                if (ColumnType.Equals("*"))
                {
                    Pen arrowPen = TableLayoutConstants.GetHeaderArrowPen();
                    // headerheight / 2 is integer division, so an odd height such as 25 puts the
                    // line at y -12 minus the margin.
                    drawingContext.DrawLine(arrowPen, new Point(0, -headerheight / 2 - verticalMargin), new Point(grid.ActualWidth, -headerheight / 2 - verticalMargin));
                    drawingContext.DrawLine(arrowPen, new Point(0, -headerheight / 2 - verticalMargin), new Point(arrowLength, -headerheight / 2 + arrowLength - verticalMargin));
                    drawingContext.DrawLine(arrowPen, new Point(0, -headerheight / 2 - verticalMargin), new Point(arrowLength, -headerheight / 2 - arrowLength - verticalMargin));
                    drawingContext.DrawLine(arrowPen, new Point(grid.ActualWidth - arrowLength, -headerheight / 2 - arrowLength - verticalMargin), new Point(grid.ActualWidth, -headerheight / 2 - verticalMargin));
                    drawingContext.DrawLine(arrowPen, new Point(grid.ActualWidth - arrowLength, -headerheight / 2 + arrowLength - verticalMargin), new Point(grid.ActualWidth, -headerheight / 2 - verticalMargin));
                }
                else if (!ColumnType.Equals("auto"))
                {
                    FormattedText text = new FormattedText(
                        ColumnType,
                        System.Threading.Thread.CurrentThread.CurrentCulture,
                        FlowDirection.LeftToRight,
                        new Typeface(TableLayoutConstants.HeaderTextFont),
                        TableLayoutConstants.HeaderTextFontSize,
                        TableLayoutConstants.HeaderTextBrush);
                    // Text starts 8 pixels left of the column centre and 16 pixels above the
                    // grid's top edge, shifted further up by the vertical margin.
                    drawingContext.DrawText(text, new Point(grid.ActualWidth / 2 - 8, -16 - verticalMargin));
                }
            }
        }
    }
}
