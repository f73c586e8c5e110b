/*
 * Adorner over a form-editor Grid that, while active, outlines the margin band above and to the
 * left of the grid, and clears the table layout selection when a mouse press lands outside the
 * selected row or column.
 */
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

namespace IxteTia.FormEditor
{
    class GridMarginAdorner : Adorner
    {
        private Grid grid;
        bool isActive;
        TableLayoutManager tableLayoutManager;

        public GridMarginAdorner(UIElement adornedElement, TableLayoutManager tableLayoutManager) : base(
            adornedElement)
        {
            // The adorned element must be a Grid; any other type throws InvalidCastException here.
            grid = (Grid)adornedElement;

            PreviewMouseLeftButtonDown += GridMarginAdorner_PreviewMouseButtonDown;
            PreviewMouseRightButtonDown += GridMarginAdorner_PreviewMouseButtonDown;
            this.tableLayoutManager = tableLayoutManager;
        }

        /// <summary>
        /// Left and right presses both go through this test; a press on a selected column or row
        /// keeps the selection.
        /// </summary>
        private void GridMarginAdorner_PreviewMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (
                !tableLayoutManager.IsMouseOnSelectedColumn(e) && !tableLayoutManager.IsMouseOnSelectedRow(e)
                )
            {
                tableLayoutManager.MainWindow.TriggerFocusLost();
                tableLayoutManager.ClearAllSelections();
            }
        }

        public void SetActive(bool isActive)
        {
            this.isActive = isActive;
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {

            if (isActive)
            {
                int topMargin = tableLayoutManager.VerticalMargin;
                int leftMargin = tableLayoutManager.HorizontalMargin;
                Pen pen = TableLayoutConstants.GetHeaderBorderPen();
                // With margins 10 and a 100×50 grid the closed path runs (-10,-10), (100,-10),
                // (100,0), (0,0), (0,50), (-10,50) and back, an L-shaped band over the margins.
                PathSegment[] pss =
                {
                    new LineSegment(new Point(grid.ActualWidth,-topMargin),true),
                    new LineSegment(new Point(grid.ActualWidth,0),true),
                    new LineSegment(new Point(0,0),true),
                    new LineSegment(new Point(0,grid.ActualHeight),true),
                    new LineSegment(new Point(-leftMargin,grid.ActualHeight),true)
                };
                drawingContext.DrawGeometry(Brushes.Transparent, pen,
                    new PathGeometry(new[]
                    {
                        new PathFigure(new Point(-leftMargin, -topMargin), pss, true)
                    }));
            }
        }


        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            // Marking the event handled stops context menus from opening over the adorner.
            e.Handled = true;
        }
    }
}
