/*
 * Abstract base for items drawn onto a Canvas. It carries size, relative position, tag, visibility
 * and a clip flag that only subclasses may set. Subclasses supply Draw.
 */
using Rennetor.NData;
using System.Windows.Controls;
using System.Windows;

namespace IxteTia.Util
{
    public abstract class Painter
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public string PaintableTag { get; set; }
        public int XRel { get; set; }
        public int YRel { get; set; }
        public bool IsVisible { get; set; }
        private bool isClip = false;
        public bool IsClip
        {
            get { return isClip; }
            protected set { isClip = value; }
        }

        protected Painter() { }

        public abstract void Draw( Canvas gc);

    }
}
