/*
 * Wraps a raw window handle as an IWin32Window, for WinForms calls that take an owner window.
 */
using System;
using System.Windows.Forms;

namespace SolidEdgeAddIn.UI
{
    internal class WindowsWrapper : IWin32Window
    {
        IntPtr _hwnd;

        public WindowsWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle { get { return _hwnd; } }
    }
}
