using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Rennetor.NData;

namespace IxteTia.Util
{
    /// <summary>
    /// The mesh quality histogram: one bar per quality bin, lowest quality on the left, each bar as
    /// high as its share of the fullest bin and coloured from red (poor) to green (good).
    /// </summary>
    public class QualityHistogramPainter : Painter
    {
        public QualityHistogramPainter(NQualityHistogramPainter nPainter)
        {
            Distr = nPainter.Distr;
            Margin = nPainter.Margin;
            ExtraMargin = nPainter.ExtraMargin;
        }

        public int[] Distr { get; set; }

        public int Margin { get; set; }

        public int ExtraMargin { get; set; }

        public override void Draw(Canvas gc)
        {
            int bins = Distr == null ? 0 : Distr.Length;
            int max = bins == 0 ? 0 : Distr.Max();
            double left = XRel + Margin + ExtraMargin;
            double bottom = YRel + Height - Margin;
            double plotWidth = Width - 2 * (Margin + ExtraMargin);
            double plotHeight = Height - 2 * Margin;
            if (max <= 0 || plotWidth <= 0 || plotHeight <= 0)
            {
                return;
            }
            double barWidth = plotWidth / bins;
            for (int i = 0; i < bins; i++)
            {
                double height = plotHeight * Distr[i] / max;
                byte green = (byte)(255 * i / System.Math.Max(1, bins - 1));
                var bar = new Rectangle
                {
                    Width = barWidth,
                    Height = height,
                    Fill = new SolidColorBrush(Color.FromRgb((byte)(255 - green), green, 0))
                };
                Canvas.SetLeft(bar, left + i * barWidth);
                Canvas.SetTop(bar, bottom - height);
                gc.Children.Add(bar);
            }
        }
    }
}
