/*
 * Adorns a whole table-layout grid. It draws a translucent tab above and to the left of the grid,
 * invisible strips along the right and bottom edges, and, when selected, a frame with resize
 * handles. A left press on the top-left corner selects the table. A left press on the right or
 * bottom strip starts a resize if the TableLayoutManager allows that direction; the resize freezes
 * the layout panel's minimum size, blocks keyboard shortcuts, captures the mouse and starts drag
 * scrolling. Moves then set the grid width or height from the drag distance. Release undoes the
 * freezing, syncs the view model and runs a command that records the new size. When no resize is
 * in progress, moves set the cursor from the pointer's position.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// Adorner for a form layout table.
    /// </summary>
    public class GridTableAdorner : Adorner
    {
        private Grid grid;
        private bool isActive;
        private bool isSelected;
        private TableLayoutManager tableLayoutManager;
        private bool isResizing;
        /// <summary>
        /// Kept after release, because the release handler reads it to choose which dimension to
        /// record.
        /// </summary>
        private ResizeType resizeType;
        private Point startPos;
        /// <summary>
        /// Only the field for the current direction is refreshed on each press; the other keeps its
        /// old value.
        /// </summary>
        private double startWidth;
        private double startHeight;

        public GridTableAdorner(UIElement adornedElement, TableLayoutManager tableLayoutManager) : base(adornedElement)
        {
            // The adorned element must be a Grid, or this cast throws.
            grid = (Grid)adornedElement;
            this.tableLayoutManager = tableLayoutManager;

            this.MouseLeftButtonDown += GridTableAdorner_MouseLeftButtonDown;
            this.MouseMove += GridTableAdorner_MouseMove;
            this.MouseLeftButtonUp += GridTableAdorner_MouseLeftButtonUp;
            this.PreviewMouseRightButtonDown += GridTableAdorner_PreviewMouseRightButtonDown;
        }

        private Grid GetTableLayoutPanel()
        {
            return tableLayoutManager.TableLayoutPanel;
        }

        public void SetActive(bool isActive)
        {
            this.isActive = isActive;
            this.InvalidateVisual();
        }

        public void SetSelected(bool isSelected)
        {
            this.isSelected = isSelected;
            this.InvalidateVisual();
        }

        /// <summary>
        /// Classifies the pointer position relative to the grid for cursor feedback. RIGHT needs
        /// horizontal resizing, X at or past the right edge, and Y no higher than the top margin.
        /// BOTTOM is tested only if RIGHT fails, so the bottom-right corner counts as RIGHT.
        /// Anything else is OFF.
        /// </summary>
        private ResizeType GetCurrResizeType(MouseEventArgs me)
        {
            ResizeType resizeType = ResizeType.OFF;

            Point pos = me.GetPosition(grid);
            if (tableLayoutManager.IsHorizontallyResizable && pos.X >= grid.ActualWidth && pos.Y >= -tableLayoutManager.VerticalMargin)
                resizeType = ResizeType.RIGHT;
            else if (tableLayoutManager.IsVerticallyResizable && pos.Y >= grid.ActualHeight && pos.X >= -tableLayoutManager.HorizontalMargin)
                resizeType = ResizeType.BOTTOM;

            return resizeType;
        }

        private void GridTableAdorner_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startPos = e.GetPosition(GetTableLayoutPanel());
            // Grid-relative coordinates decide the region, while startPos is kept in panel
            // coordinates for the drag itself.
            Point zeroRelativePos = e.GetPosition(grid);
            // Only the top-left corner, above and left of the grid at once, selects the table.
            if (zeroRelativePos.X < 0 && zeroRelativePos.Y < 0)
            {
                tableLayoutManager.SelectTable();
            }
            else if (zeroRelativePos.X >= grid.ActualWidth && tableLayoutManager.IsHorizontallyResizable)
            {
                isResizing = true;
                resizeType = ResizeType.RIGHT;
                startWidth = grid.ActualWidth;
            }
            else if (zeroRelativePos.Y >= grid.ActualHeight && tableLayoutManager.IsVerticallyResizable)
            {
                isResizing = true;
                resizeType = ResizeType.BOTTOM;
                startHeight = grid.ActualHeight;
            }

            if(isResizing)
            {
                tableLayoutManager.MainWindow.BlockKeyboardShortcuts = true;
                // Pinning the panel's minimum size to its current size keeps it from shrinking
                // while the grid changes; both values return to 0 on release.
                tableLayoutManager.TableLayoutPanel.MinWidth = tableLayoutManager.TableLayoutPanel.ActualWidth;
                tableLayoutManager.TableLayoutPanel.MinHeight = tableLayoutManager.TableLayoutPanel.ActualHeight;
                
                CaptureMouse();
                tableLayoutManager.DragScroll.Start(25);
            }
            
        }

        private void GridTableAdorner_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            startPos = e.GetPosition(GetTableLayoutPanel());
            Point zeroRelativePos = e.GetPosition(grid);
            // Unlike the left press, which needs both coordinates negative, any press above or to
            // the left of the grid selects the table.
            if (zeroRelativePos.X < 0 || zeroRelativePos.Y < 0)
            {
                tableLayoutManager.SelectTable();
            }
        }

        private void GridTableAdorner_MouseMove(object sender, MouseEventArgs e)
        {
            if (isResizing)
            {
                Point pos = e.GetPosition(GetTableLayoutPanel());
                if (resizeType == ResizeType.RIGHT)
                {

                    // New width = startWidth + (pos.X - startPos.X). Example: startWidth 400,
                    // press at X 500, move to 560 gives 460. There is no threshold or clamp here,
                    // so small moves and negative results pass straight through.
                    tableLayoutManager.SetGridWidth(startWidth - startPos.X + pos.X);
                }
                else if (resizeType == ResizeType.BOTTOM)
                {

                    tableLayoutManager.SetGridHeight(startHeight - startPos.Y + pos.Y);
                }

                tableLayoutManager.ScrollOnMouseDrag(e);
            }
            else
            {
                // With no drag in progress, the cursor tracks whether the pointer is over a resize
                // edge.
                this.Cursor = ResizeCursorHandler.ForResizeType(GetCurrResizeType(e), Cursors.Arrow);
            }
        }

        private void GridTableAdorner_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Shortcuts are unblocked on every left release, even when no resize took place.
            tableLayoutManager.MainWindow.BlockKeyboardShortcuts = false;
            if (isResizing)
            {
                ReleaseMouseCapture();
                tableLayoutManager.DragScroll.Stop();
                isResizing = false;
                tableLayoutManager.TableLayoutPanel.MinWidth = 0;
                tableLayoutManager.TableLayoutPanel.MinHeight = 0;
                tableLayoutManager.UpdateViewModelFromGrid();
                // Every resize release records a command, even if the pointer never moved. The
                // recorded size is LayoutGrid's Width or Height truncated to int.
                tableLayoutManager.MainWindow.CommandManager.Run(
                    new Bridge.FormEditorGridSelectCommand(
                        tableLayoutManager.MainWindow,
                        tableLayoutManager.getViewID(), (resizeType == ResizeType.RIGHT ?
                          Bridge.FormEditorGridSelectCommand.Select.RECORD_TABLE_WIDTH :
                          Bridge.FormEditorGridSelectCommand.Select.RECORD_TABLE_HEIGHT), (int)(resizeType == ResizeType.RIGHT ?
                                tableLayoutManager.LayoutGrid.Width : tableLayoutManager.LayoutGrid.Height)));
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (isActive)
            {
                int horizMargin = tableLayoutManager.HorizontalMargin;
                int vertMargin = tableLayoutManager.VerticalMargin;
                Pen pen;

                // draw outer left part
                pen = new Pen(Brushes.DodgerBlue, 0.2);
                SolidColorBrush brush = new SolidColorBrush(Colors.LightSkyBlue);
                brush.Opacity = 0.2;
                // The closed path traces an L-shaped tab: the column header band above the left
                // margin, plus the row header strip down to the grid's top.
                PathSegment[] pathSegments = new PathSegment[] {
                        new LineSegment(new Point(-TableLayoutConstants.RowHeaderWidth - horizMargin, -TableLayoutConstants.ColumnHeaderHeight - vertMargin), true),
                        new LineSegment(new Point(0, -TableLayoutConstants.ColumnHeaderHeight - vertMargin), true),
                        new LineSegment(new Point(0, -vertMargin), true),
                        new LineSegment(new Point(-horizMargin, -vertMargin), true),
                        new LineSegment(new Point(-horizMargin, 0), true)
                                                };
                PathGeometry outlinePathGeometry1 = new PathGeometry(new PathFigure[] { new PathFigure(new Point(-TableLayoutConstants.RowHeaderWidth - horizMargin, 0), pathSegments, true) });
                drawingContext.DrawGeometry(brush, pen, outlinePathGeometry1);


                // draw outer right part
                Rect r5 = new Rect(grid.ActualWidth, -vertMargin, 10, grid.ActualHeight + vertMargin);
                Rect r6 = new Rect(-horizMargin, grid.ActualHeight, grid.ActualWidth + horizMargin, 10);
                brush = new SolidColorBrush(Colors.LightSkyBlue);
                brush.Opacity = 0;
                drawingContext.DrawRectangle(brush, null, r5);
                drawingContext.DrawRectangle(brush, null, r6);

                // draw the select frame line if selected
                if (isSelected)
                {
                    // The frame encloses the headers, margins and grid together.
                    Rect r7 = new Rect(-TableLayoutConstants.RowHeaderWidth - horizMargin, -TableLayoutConstants.ColumnHeaderHeight - vertMargin, grid.ActualWidth + TableLayoutConstants.RowHeaderWidth + horizMargin, grid.ActualHeight + TableLayoutConstants.ColumnHeaderHeight + vertMargin);
                    pen = new Pen(Brushes.DodgerBlue, 1.0);
                    drawingContext.DrawRectangle(null, pen, r7);

                    Brush ellipseBrush = Brushes.DodgerBlue;

                    // Draw resize cursor hot zones
                    if (tableLayoutManager.IsHorizontallyResizable || tableLayoutManager.IsVerticallyResizable)
                    {
                        // Outlines the grid itself as the area whose edges can be dragged.
                        Rect hotZone = new Rect(0, 0, grid.ActualWidth, grid.ActualHeight);
                        drawingContext.DrawRectangle(null, TableLayoutConstants.GetResizeHotZonePen(), hotZone);
                    }

                    if (tableLayoutManager.IsHorizontallyResizable)
                    {
                        Point ellipsePos = new Point(grid.ActualWidth + TableLayoutConstants.SelectedWidgetBorderWidth / 2, grid.ActualHeight / 2);
                        // The handle sits at the middle of the right edge and is drawn with the
                        // 1-pixel frame pen.
                        drawingContext.DrawEllipse(ellipseBrush, pen, ellipsePos, TableLayoutConstants.DragHandleRadius, TableLayoutConstants.DragHandleRadius);
                    }
                    if (tableLayoutManager.IsVerticallyResizable)
                    {
                        Point ellipsePos = new Point(grid.ActualWidth / 2, grid.ActualHeight + TableLayoutConstants.SelectedWidgetBorderWidth / 2);
                        // The bottom handle sits at the middle of the bottom edge, drawn the same
                        // way.
                        drawingContext.DrawEllipse(ellipseBrush, pen, ellipsePos, TableLayoutConstants.DragHandleRadius, TableLayoutConstants.DragHandleRadius);
                    }
                }
            }
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            // Marking the event handled suppresses any context menu for the table adorner; right
            // presses only select the table.
            e.Handled = true;
        }
    }
}
