/*
 * Brings a window to the front and briefly moves the cursor near its top edge, then restores it.
 */
using System.Drawing;
using System.Windows.Forms;
using LiveLinkForRevitUtils;

namespace RENNETOR.LiveLink.Revit.Utils
{
    public class ViewUtilsBase
    {
        public static System.IntPtr RevitWindowHandle = System.IntPtr.Zero;

        public static void ActivateApplication(nint handle)
        {
            Win32.SetForegroundWindow(handle);
            Win32.RECT r;
            if (Win32.GetWindowRect(handle, out r) == true)
            {
                var savePoint = Cursor.Position;

                // Example: left 100, right 500, top 50 puts the cursor at (300, 54), then at (301,
                // 53), then back at the saved position; nothing moves if GetWindowRect fails.
                Cursor.Position = new Point(r.left + (r.right - r.left) / 2, r.top + 4);
                var handlePoint = Cursor.Position;
                Cursor.Position = new Point(handlePoint.X + 1, Cursor.Position.Y - 1);

                Cursor.Position = savePoint;
            }
        }
    }
}
