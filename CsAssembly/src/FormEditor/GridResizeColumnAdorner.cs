/*
 * Lets the user drag the right edge of one table-layout column to change its width, and draws an
 * invisible hot zone for that edge in the column header strip while active. A left press records
 * the pointer position and the grid's current width, captures the mouse and starts drag scrolling.
 * Each later move that is at least 3 pixels from the press point sends a new integer width to the
 * TableLayoutManager. Release stops the drag and, only if the width changed, enlarges the grid,
 * syncs the view model and runs a command that records the column width. None of the resizing
 * applies while the manager reports inherited columns.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// Adorner for resizing the widths of a single column in a table layout.
    /// </summary>
    public class GridResizeColumnAdorner : Adorner
    {
        /// <summary>
        /// Minimum horizontal distance in pixels from the press point before a move counts as a
        /// resize, so a plain click leaves the width alone.
        /// </summary>
        private const int RESIZETOLERANCE = 3;
        private Grid grid;
        private TableLayoutManager tableLayoutManager;
        /// <summary>
        /// isResizing is true from an accepted press until its release; hasResized records whether
        /// any move in that drag changed the width, and only then does the release commit.
        /// </summary>
        private bool isResizing;
        private bool hasResized;
        /// <summary>
        /// Measured against the layout panel rather than the adorned grid, because the grid's width
        /// changes during the drag.
        /// </summary>
        private Point startPos;
        private double startWidth;

        public bool IsActive { get; private set; }
        public int Column { get; private set; }
        public string ColumnType { get; private set; }

        public GridResizeColumnAdorner(UIElement adornedElement, int column, TableLayoutManager tableLayoutManager, string columnType) : base(adornedElement)
        {
            // The adorned element must be a Grid; any other element makes this cast throw.
            grid = (Grid)adornedElement;
            Column = column;
            this.tableLayoutManager = tableLayoutManager;
            ColumnType = columnType;
            // An empty menu is created here and handed to the manager to fill when it opens.
            ContextMenu = new ContextMenu();
            
            this.MouseLeftButtonDown += GridResizeColumnAdorner_MouseLeftButtonDown;
            this.MouseMove += GridResizeColumnAdorner_MouseMove;
            this.MouseLeftButtonUp += GridResizeColumnAdorner_MouseLeftButtonUp;
            this.PreviewMouseRightButtonDown += GridResizeColumnAdorner_PreviewMouseRightButtonDown;

            // The cursor is chosen once, at construction, from the inheritance flag that the press
            // handler and SetActive also check.
            if (!tableLayoutManager.InheritsColumns)
            {
                this.Cursor = Cursors.SizeWE;
            }
        }

        private Grid GetTableLayoutPanel()
        {
            return tableLayoutManager.TableLayoutPanel;
        }

        public void SetActive(bool isActive)
        {
            // Activation is refused while columns are inherited, so the hot zone is not drawn
            // then; InvalidateVisual makes OnRender run again.
            IsActive = isActive && !tableLayoutManager.InheritsColumns;
            InvalidateVisual();
        }

        private void GridResizeColumnAdorner_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!tableLayoutManager.InheritsColumns)
            {
                startPos = e.GetPosition(GetTableLayoutPanel());
                startWidth = grid.ActualWidth;
                isResizing = true;
                hasResized = false;
                CaptureMouse();
                // Drag scrolling keeps running until the release handler stops it.
                tableLayoutManager.DragScroll.Start(100);
            }
        }

        private void GridResizeColumnAdorner_MouseMove(object sender, MouseEventArgs e)
        {
            if (isResizing)
            {
                Point pos = e.GetPosition(GetTableLayoutPanel());
                double currX = pos.X;
                // The distance is taken from the original press point, not the last move. Example:
                // startWidth 120, press at X 200; a move to 202 is ignored, a move to 230 gives
                // 150, and a move to 50 gives -30, which is clamped to 0.
                if (System.Math.Abs(currX - startPos.X) >= RESIZETOLERANCE)
                {
                    int proposedWidth = System.Math.Max(0, (int)(startWidth + currX - startPos.X));
                    tableLayoutManager.SetColumnWidth(Column, proposedWidth);
                    // The column type is overwritten with the width as a decimal string, for
                    // example "150".
                    tableLayoutManager.SetColumnType(Column, System.Convert.ToString(proposedWidth));
                    hasResized = true;
                    tableLayoutManager.ScrollOnMouseDrag(e);
                }
            }
        }

        private void GridResizeColumnAdorner_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (isResizing)
            {
                ReleaseMouseCapture();
                tableLayoutManager.DragScroll.Stop();
                isResizing = false;
                
                // A click without a qualifying move commits nothing.
                if (hasResized)
                {
                    tableLayoutManager.EnsureGridIsLargeEnough();
                    tableLayoutManager.UpdateViewModelFromGrid(false, true);
                    tableLayoutManager.MainWindow.CommandManager.Run(
                        new Bridge.FormEditorGridSelectCommand(
                            tableLayoutManager.MainWindow,
                            tableLayoutManager.getViewID(),
                            Bridge.FormEditorGridSelectCommand.Select.RECORD_COL_WIDTH,
                            Column));
                }
            }
            
            // Cleared outside the if, so even a release with no matching press leaves the flag
            // false.
            hasResized = false;
        }

        private void GridResizeColumnAdorner_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right press on a column that is already selected leaves the current selection
            // unchanged.
            if (!tableLayoutManager.SelectedColumns.Contains(Column))
            {
                tableLayoutManager.SelectColumn(Column);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (IsActive)
            {
                int h = TableLayoutConstants.ColumnHeaderHeight;
                // A 5-pixel-wide strip from 4 pixels left of the column's right edge to 1 pixel
                // past it, spanning the header strip above the vertical margin. The brush is fully
                // transparent but still hit-testable, so the adorner receives mouse input there
                // without showing anything.
                Rect hotZone = new Rect(grid.ActualWidth - 4, -h - tableLayoutManager.VerticalMargin, 5, h);
                SolidColorBrush dumbBrush = new SolidColorBrush(Colors.LightSkyBlue);
                dumbBrush.Opacity = 0;
                drawingContext.DrawRectangle(dumbBrush, null, hotZone);
            }
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            tableLayoutManager.ContextMenuOpening(ContextMenu, e);
        }
    }
}
