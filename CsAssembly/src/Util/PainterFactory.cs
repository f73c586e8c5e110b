/*
 * Builds the Painter matching an NPaintable; only NQualityHistogramPainter is recognised, and any
 * other type throws ArgumentException. The new painter then receives the source's size, tag,
 * visibility and relative position.
 */
using System;
using Rennetor.NData;

namespace IxteTia.Util
{
    public class PainterFactory
    {
        public static Painter Create(NPaintable np)
        {
            Painter p;

            if (np is NQualityHistogramPainter)
            {
                p = new QualityHistogramPainter((NQualityHistogramPainter)np);
            }
            else
            {
                throw new ArgumentException("Unknow Painter type in PaintPanel");
            }
            
            p.Height = np.Height;
            p.Width = np.Width;
            p.PaintableTag = np.PaintableTag;
            p.IsVisible = np.IsVisible;
            p.XRel = np.XRel;
            p.YRel = np.YRel;
            return p;
        }
    }
}
