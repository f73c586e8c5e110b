/*
 * Lets the user drag the bottom edge of one table-layout row to change its height, and draws an
 * invisible hot zone for that edge in the row header strip while active. A left press records the
 * pointer position and the grid's current height, captures the mouse and starts drag scrolling.
 * Each later move that is at least 3 pixels from the press point sends a new integer height to the
 * TableLayoutManager as both height and row type. Release stops the drag and, only if the height
 * changed, enlarges the grid, syncs the view model and runs a command that records the row height.
 * Unlike the column adorner, there is no inheritance check, so every left press starts a resize.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// Adorner for resizing the heights of a single row in a table layout.
    /// </summary>
    public class GridResizeRowAdorner : Adorner
    {
        /// <summary>
        /// Minimum vertical distance in pixels from the press point before a move counts as a
        /// resize.
        /// </summary>
        private const int RESIZETOLERANCE = 3;
        private Grid grid;
        private TableLayoutManager tableLayoutManager;
        private bool isResizing;
        private bool hasResized;
        /// <summary>
        /// Measured against the layout panel rather than the adorned grid, whose height changes
        /// during the drag.
        /// </summary>
        private Point startPos;
        private double startHeight;

        public bool IsActive { get; private set; }
        public int Row { get; private set; }
        public string RowType { get; private set; }

        public GridResizeRowAdorner(UIElement adornedElement, int row, TableLayoutManager tableLayoutManager, string rowType) 
            : base(adornedElement)
        {
            // The adorned element must be a Grid, or this cast throws.
            grid = (Grid)adornedElement;
            Row = row;
            this.tableLayoutManager = tableLayoutManager;
            RowType = rowType;
            // An empty menu is created here and handed to the manager to fill when it opens.
            ContextMenu = new ContextMenu();
            
            this.MouseLeftButtonDown += GridResizeRowAdorner_MouseLeftButtonDown;
            this.MouseMove += GridResizeRowAdorner_MouseMove;
            this.MouseLeftButtonUp += GridResizeRowAdorner_MouseLeftButtonUp;
            this.PreviewMouseRightButtonDown += GridResizeRowAdorner_PreviewMouseRightButtonDown;
            
            this.Cursor = Cursors.SizeNS;
        }

        private Grid GetTableLayoutPanel()
        {
            return tableLayoutManager.TableLayoutPanel;
        }

        public void SetActive(bool isActive)
        {
            IsActive = isActive;
            InvalidateVisual();
        }

        private void GridResizeRowAdorner_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startPos = e.GetPosition(GetTableLayoutPanel());
            startHeight = grid.ActualHeight;
            isResizing = true;
            hasResized = false;
            CaptureMouse();
            // Drag scrolling keeps running until the release handler stops it.
            tableLayoutManager.DragScroll.Start(100);
        }

        private void GridResizeRowAdorner_MouseMove(object sender, MouseEventArgs e)
        {
            if (isResizing)
            {
                Point pos = e.GetPosition(GetTableLayoutPanel());
                double currY = pos.Y;
                // Distance is measured from the press point. Example: startHeight 40, press at Y
                // 300; a move to 302 is ignored, a move to 310 gives 50, and a move to 250 gives
                // -10, which is clamped to 0.
                if (System.Math.Abs(currY - startPos.Y) >= RESIZETOLERANCE)
                {
                    int proposedHeight = System.Math.Max(0, (int)(startHeight + currY - startPos.Y));
                    tableLayoutManager.SetRowHeight(Row, proposedHeight);
                    // The row type is replaced by the height as a decimal string, for example
                    // "50".
                    tableLayoutManager.SetRowType(Row, System.Convert.ToString(proposedHeight));
                    hasResized = true;
                    tableLayoutManager.ScrollOnMouseDrag(e);
                }
            }
        }

        private void GridResizeRowAdorner_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (isResizing)
            {
                ReleaseMouseCapture();
                tableLayoutManager.DragScroll.Stop();
                isResizing = false;
                
                // Only a drag that actually changed the height enlarges the grid and records a
                // command.
                if (hasResized)
                {
                    tableLayoutManager.EnsureGridIsLargeEnough();
                    tableLayoutManager.UpdateViewModelFromGrid(false, true);
                    tableLayoutManager.MainWindow.CommandManager.Run(
                        new Bridge.FormEditorGridSelectCommand(
                            tableLayoutManager.MainWindow,
                            tableLayoutManager.getViewID(),
                            Bridge.FormEditorGridSelectCommand.Select.RECORD_ROW_HEIGHT,
                            Row));
                }
            }
            
            // Reset even when no resize was in progress.
            hasResized = false;
        }

        private void GridResizeRowAdorner_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right press on a row that is already selected keeps the current selection.
            if (!tableLayoutManager.SelectedRows.Contains(Row))
            {
                tableLayoutManager.SelectRow(Row);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (IsActive)
            {
                int w = TableLayoutConstants.RowHeaderWidth;
                // A 5-pixel-high strip across the row header to the left of the horizontal margin,
                // straddling the row's bottom edge from 4 pixels above it to 1 below.
                Rect hotZone = new Rect(-w - tableLayoutManager.HorizontalMargin, grid.ActualHeight - 4, w, 5);
                SolidColorBrush dumbBrush = new SolidColorBrush(Colors.LightSkyBlue);
                // Fully transparent, but still hit-testable, so the strip receives mouse input
                // invisibly.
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
