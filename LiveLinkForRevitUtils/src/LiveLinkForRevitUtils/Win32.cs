/*
 * Declares user32 calls that bring a window to the front, find a child window, set a window's text
 * and read its screen rectangle.
 */
using System.Runtime.InteropServices;

namespace LiveLinkForRevitUtils
{
    public class Win32
    {
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(nint windowHandle);

        [DllImport("user32.dll", EntryPoint = "FindWindowEx")]
        public static extern nint FindWindowEx(nint parentHandle, nint child, string className, string windowTitle);

        [DllImport("user32.dll", EntryPoint = "SetWindowText")]
        public static extern bool SetWindowText(nint handle, string text);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        public static extern bool GetWindowRect(nint windowHandle, out RECT revt);

        /// <summary>
        /// The field order left, top, right, bottom matches the layout GetWindowRect fills, so it
        /// must not be reordered.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
    }
}
