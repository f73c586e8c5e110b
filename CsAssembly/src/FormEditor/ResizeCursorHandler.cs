using System.Windows.Input;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// The mouse cursor that shows which edge or corner a drag resizes.
    /// </summary>
    public static class ResizeCursorHandler
    {
        /// <summary>
        /// OFF, or no resize, gives the fallback cursor.
        /// </summary>
        public static Cursor ForResizeType(ResizeType type, Cursor fallback)
        {
            switch (type)
            {
                case ResizeType.LEFT:
                case ResizeType.RIGHT:
                    return Cursors.SizeWE;
                case ResizeType.TOP:
                case ResizeType.BOTTOM:
                    return Cursors.SizeNS;
                case ResizeType.TOP_LEFT:
                case ResizeType.BOTTOM_RIGHT:
                    return Cursors.SizeNWSE;
                case ResizeType.TOP_RIGHT:
                case ResizeType.BOTTOM_LEFT:
                    return Cursors.SizeNESW;
                default:
                    return fallback;
            }
        }
    }
}
