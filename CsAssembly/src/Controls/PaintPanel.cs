using System.Collections.Generic;
using System.Windows.Controls;
using IxteTia.Util;
using Rennetor.NData;

namespace IxteTia.Controls
{
    /// <summary>
    /// A panel the server's painters draw on (for example the mesh quality histogram); each
    /// painter is known by its tag.
    /// </summary>
    public class PaintPanel : Canvas
    {
        private readonly Dictionary<string, Painter> painters = new Dictionary<string, Painter>();
        private readonly List<Painter> order = new List<Painter>();

        public PaintPanel(NPaintPanel nPaintPanel)
        {
            Width = nPaintPanel.Width;
            Height = nPaintPanel.Height;
            ClipToBounds = true;
            foreach (NPaintable paintable in nPaintPanel.Paintables)
            {
                Painter painter = PainterFactory.Create(paintable);
                painters[painter.PaintableTag] = painter;
                order.Add(painter);
            }
            Repaint();
        }

        public bool HasPainter(string tag)
        {
            return painters.ContainsKey(tag);
        }

        public Painter GetPainter(string tag)
        {
            return painters[tag];
        }

        /// <summary>
        /// Draws the visible painters again, in the order the server gave them.
        /// </summary>
        public void Repaint()
        {
            Children.Clear();
            foreach (Painter painter in order)
            {
                if (painter.IsVisible)
                {
                    painter.Draw(this);
                }
            }
        }
    }
}
