/*
 * Subclasses whichever window is in the foreground when it is constructed and watches that
 * window's messages. When message 0x121 arrives with WParam 0 and the window in LParam has the
 * title DialogTitle, it sends that window the application icon once and then stops reacting. The
 * caller must set IsOpenFileDialogCalled to false to arm it, and call ReleaseHandle to detach it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Rennetor.LiveLink.ApplicationsLaunching.Properties;

namespace Rennetor.LiveLink.ApplicationsLaunching
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    class MessageListner : NativeWindow
    {
        /// <summary>
        /// Starts true, so the listener does nothing until a caller clears it.
        /// </summary>
        bool m_IsOpenFileDialogCalled = true;
        string m_DialogTitle;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern int GetWindowTextLength(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd,
           System.Text.StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        private static extern bool UpdateWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr GetWindow(IntPtr hWnd, int uCmd);

        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        public MessageListner()
        {
            // Attaches to the window that is in the foreground right now, which is not necessarily
            // one of this application's forms.
            AssignHandle(GetForegroundWindow());
        }

        public bool IsOpenFileDialogCalled
        {
            get
            {
                return m_IsOpenFileDialogCalled;
            }
            set
            {
                m_IsOpenFileDialogCalled = value;
            }
        }

        public string DialogTitle
        {
            get { return m_DialogTitle; }
            set { m_DialogTitle = value; }
        }

        protected override void WndProc(ref Message m)
        {
            if (!IsOpenFileDialogCalled && m.Msg == 0x121 && (int)m.WParam == 0)
            {
                IntPtr handle = m.LParam;
                // A case-sensitive string comparison, so the window title must match DialogTitle
                // exactly.
                if (String.Compare(GetWindowText(handle), DialogTitle) == 0)
                {
                    IntPtr img = Resources.rennetor_medium.GetHicon();
                    SendMessage(handle, (int)0x80, 0, img);

                    UpdateWindow(handle);
                    // Set once the icon has been sent, so later matching messages are ignored.
                    IsOpenFileDialogCalled = true;
                }
            }

            // Every message still reaches the default handling, so the hooked window behaves as
            // before.
            base.WndProc(ref m);
        }

        string GetWindowText(IntPtr windowHandle)
        {
            var maxString = GetWindowTextLength(windowHandle);
            // One extra character of capacity leaves room for the terminating null that the native
            // call writes.
            var title = new System.Text.StringBuilder(maxString + 1);
            GetWindowText(windowHandle, title, title.Capacity);
            string windowText = title.ToString();
            return windowText;
        }
    }
}
