/*
 * Adapts a WPF window to WinForms IWin32Window; the handle is read once, at construction.
 */
using System;
using System.Windows.Interop;

namespace IxteTia.Util
{
    public class Wpf32Window : System.Windows.Forms.IWin32Window
    {
        public IntPtr Handle { get; private set; }

        public Wpf32Window(System.Windows.Window wpfWindow)
        {
            Handle = new WindowInteropHelper(wpfWindow).Handle;
        }
    }
}
