using System;
using System.Drawing;
using System.Windows.Forms;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
using stdole;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// The add-in's images: no image resource is in the source, so each is drawn plainly.
    /// </summary>
    internal static class ResourceHandler
    {
        internal static ILogHandler LogHandler { get; set; }

        /// <summary>An icon of the image's name: a square of the product's color.</summary>
        internal static Icon GetIconFromImageName(string imageName)
        {
            using (var bitmap = new Bitmap(32, 32))
            {
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                    graphics.Clear(Color.SteelBlue);
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }

        /// <summary>The image of a rendered point: a filled circle.</summary>
        internal static Bitmap GetRenderPointStyleImage()
        {
            var bitmap = new Bitmap(9, 9);
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                graphics.FillEllipse(Brushes.Black, 0, 0, 8, 8);
            return bitmap;
        }

        /// <summary>Converts images for Inventor's graphics; AxHost holds the converter.</summary>
        internal class ConverterForImageAndIPictureDisp : AxHost
        {
            private ConverterForImageAndIPictureDisp() : base("") { }

            /// <summary>Null when the image has no pixels or does not convert.</summary>
            public static IPictureDisp ConvertWithHandleCheck(Image image)
            {
                if (image == null || image.Width == 0 || image.Height == 0)
                    return null;
                try
                {
                    return (IPictureDisp)GetIPictureDispFromPicture(image);
                }
                catch (Exception ex)
                {
                    if (LogHandler != null)
                        LogHandler.LogException(ex, "The image does not convert.");
                    return null;
                }
            }
        }
    }

    /// <summary>The Windows calls the add-in makes on Inventor's window.</summary>
    internal static class Win32
    {
        public const int MOUSEEVENTF_LEFTDOWN = 0x02;
        public const int MOUSEEVENTF_LEFTUP = 0x04;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern void mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);
    }
}
