using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// Selection frame of a widget in the sketch-mode form editor, with handles on the edges that
    /// the widget can be resized by.
    /// </summary>
    public class HighlightControlAdorner : Adorner
    {
        private readonly FormEditorWidget editorWidget;

        public HighlightControlAdorner(FormEditorWidget editorWidget) : base(editorWidget.Widget)
        {
            this.editorWidget = editorWidget;
            // The frame only shows the selection; clicks go to the widget below.
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            FrameworkElement widget = editorWidget.Widget;
            Pen pen = new Pen(Brushes.DodgerBlue, TableLayoutConstants.SelectedWidgetBorderWidth / 2);
            drawingContext.DrawRectangle(null, pen, new Rect(-1, -1, widget.ActualWidth + 2, widget.ActualHeight + 2));
            double r = TableLayoutConstants.DragHandleRadius;
            if (editorWidget.IsHorizontallyResizeable)
            {
                drawingContext.DrawEllipse(Brushes.DodgerBlue, null, new Point(widget.ActualWidth + 1, widget.ActualHeight / 2), r, r);
            }
            if (editorWidget.IsVerticallyResizeable)
            {
                drawingContext.DrawEllipse(Brushes.DodgerBlue, null, new Point(widget.ActualWidth / 2, widget.ActualHeight + 1), r, r);
            }
            if (editorWidget.IsHorizontallyResizeable && editorWidget.IsVerticallyResizeable)
            {
                drawingContext.DrawEllipse(Brushes.DodgerBlue, null, new Point(widget.ActualWidth + 1, widget.ActualHeight + 1), r, r);
            }
        }
    }
}
