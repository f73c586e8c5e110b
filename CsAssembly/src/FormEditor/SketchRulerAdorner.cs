using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// Rulers along the top and left edges of the sketch layout panel, in the 20-unit band before
    /// the form's origin. Pixel ticks are drawn only while the sketch grid is shown.
    /// </summary>
    public class SketchRulerAdorner : Adorner
    {
        private const double Band = 20;
        private bool ticksShown;

        public SketchRulerAdorner(UIElement adornedElement) : base(adornedElement)
        {
            IsHitTestVisible = false;
        }

        public void SetTicksShown(bool shown)
        {
            ticksShown = shown;
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            Size size = AdornedElement.RenderSize;
            drawingContext.DrawRectangle(Brushes.WhiteSmoke, null, new Rect(0, 0, size.Width, Band));
            drawingContext.DrawRectangle(Brushes.WhiteSmoke, null, new Rect(0, 0, Band, size.Height));
            if (!ticksShown)
            {
                return;
            }
            Pen pen = new Pen(Brushes.Gray, 0.5);
            // A tick every 10 units from the origin, every fifth one twice as long.
            for (int i = 0; Band + i * 10 < size.Width; i++)
            {
                double x = Band + i * 10;
                drawingContext.DrawLine(pen, new Point(x, Band), new Point(x, Band - (i % 5 == 0 ? 10 : 5)));
            }
            for (int i = 0; Band + i * 10 < size.Height; i++)
            {
                double y = Band + i * 10;
                drawingContext.DrawLine(pen, new Point(Band, y), new Point(Band - (i % 5 == 0 ? 10 : 5), y));
            }
        }
    }
}
