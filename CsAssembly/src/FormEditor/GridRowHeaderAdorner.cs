/*
 * Draws the header cell of one table-layout row to the left of the row grid while active, and
 * turns presses on it into row selection. The cell is a filled, bordered box: a RowType of "*"
 * adds a vertical double-headed arrow, "auto" adds nothing, and any other type is printed as text.
 * SetRowType swaps the shown type and redraws. Left and right presses share one handler that
 * updates the TableLayoutManager's selection.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// Adorner for showing and interacting with a table layout row header.
    /// </summary>
    public class GridRowHeaderAdorner : Adorner
    {
        private Grid grid;
        private TableLayoutManager tableLayoutManager;
        public bool IsActive { get; private set; }
        public int Row { get; private set; }
        public String RowType { get; private set; }

        public GridRowHeaderAdorner(UIElement adornedElement, int row, TableLayoutManager tableLayoutManager, String rowType) : base(adornedElement)
        {
            // The adorned element must be a Grid, or this cast throws.
            grid = (Grid)adornedElement;
            this.Row = row;
            this.tableLayoutManager = tableLayoutManager;
            this.RowType = rowType;

            this.MouseLeftButtonDown += GridHeaderAdorner_MouseButtonDown;
            // Because right presses use the same handler, a right-click also changes the
            // selection.
            this.MouseRightButtonDown += GridHeaderAdorner_MouseButtonDown;
            

        }



        public void SetActive(bool isActive)
        {
            IsActive = isActive;
            this.InvalidateVisual();
        }

        public void SetRowType(String rowType)
        {
            this.RowType = rowType;
            this.InvalidateVisual();
        }

        private void GridHeaderAdorner_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            bool ctrlPressed = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            bool shiftPressed = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);

            // Ctrl takes precedence over Shift; either side's key counts.
            if (ctrlPressed)
            {
                tableLayoutManager.ToggleRowSelected(Row);
            }
            else if (shiftPressed)
            {
                tableLayoutManager.SpanSelectRowsTo(Row);
            }
            else if (tableLayoutManager.SelectedRows.Count != 1 || !tableLayoutManager.SelectedColumns.Contains(Row))
            {
                tableLayoutManager.SelectRow(Row);
            }
        }

        

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (IsActive)
            {
                int arrowLen = TableLayoutConstants.ArrowLength;
                int width = TableLayoutConstants.RowHeaderWidth;
                int margin = tableLayoutManager.HorizontalMargin;
                // The cell occupies the row header strip, ending at -margin, to the left of the
                // gap before the grid.
                Rect hotZone = new Rect(-width - margin, 0, width, grid.ActualHeight);
                Pen borderPen = TableLayoutConstants.GetHeaderBorderPen();
                SolidColorBrush fillBrush = TableLayoutConstants.GetHeaderBrush();
                drawingContext.DrawRectangle(fillBrush, borderPen, hotZone);

                // RowType must not be null here, since Equals is called on it.
                if (RowType.Equals("*"))
                {
                    Pen arrowPen = TableLayoutConstants.GetHeaderArrowPen();
                    // The shaft runs the full row height at the header's horizontal centre.
                    // Example: width 30 and margin 4 give x = -19, and each arrowhead reaches
                    // arrowLen to each side and arrowLen inward from its end.
                    drawingContext.DrawLine(arrowPen, new Point(-width/2 - margin, 0), new Point(-width/2 - margin, grid.ActualHeight));
                    drawingContext.DrawLine(arrowPen, new Point(-width/2 - margin, 0), new Point(-width/2 - arrowLen - margin, arrowLen));
                    drawingContext.DrawLine(arrowPen, new Point(-width/2 - margin, 0), new Point(-width/2 + arrowLen - margin, arrowLen));
                    drawingContext.DrawLine(arrowPen, new Point(-width/2 - margin, grid.ActualHeight), new Point(-width/2 - arrowLen - margin, grid.ActualHeight - arrowLen));
                    drawingContext.DrawLine(arrowPen, new Point(-width/2 - margin, grid.ActualHeight), new Point(-width/2 + arrowLen - margin, grid.ActualHeight - arrowLen));
                }
                else if (!RowType.Equals("auto"))
                {
                    // The text is shaped with the current thread's culture and always laid out
                    // left to right.
                    FormattedText formattedText = new FormattedText(
                        RowType
                            , Thread.CurrentThread.CurrentCulture
                            , FlowDirection.LeftToRight
                            , new Typeface(TableLayoutConstants.HeaderTextFont)
                            , TableLayoutConstants.HeaderTextFontSize
                            , TableLayoutConstants.HeaderTextBrush);
                    // Placed 5 pixels inside the header's left edge, with its top 5 pixels above
                    // the row's vertical midpoint.
                    drawingContext.DrawText(formattedText, new Point(-width + 5 - margin, grid.ActualHeight / 2 - 5));
                }
            }
        }
    }
}
