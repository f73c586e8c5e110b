/*
 * Relabels and widens the Yes, No and Cancel buttons of standard dialogs shown on the current
 * thread. BeginHook installs a thread-local WH_CALLWNDPROCRET hook. When a dialog of class
 * "#32770" finishes WM_INITDIALOG, each Button child whose control ID is Cancel, Yes or No gets
 * the matching static label. The button is widened to fit that label and shifted left to a
 * position computed for the Windows XP layout or the later one. Callers set the labels, call
 * BeginHook, show the dialog, then call EndHook, which removes the hook and clears the labels.
 */
using System;
using RallaVik;
using System.Windows.Controls;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteTia.Util
{
    class CustomDialogOptions
    {
        /// <summary>
        /// Hook type that sees each message after the window procedure has processed it.
        /// </summary>
        const int WH_CALLWNDPROCRET = 12;
        const int WM_DESTROY = 0x0002;
        const int WM_INITDIALOG = 0x0110;
        const int WM_TIMER = 0x0113;
        const int WM_USER = 0x0400;
        const int DM_GETDEFID = WM_USER + 0;
        /// <summary>
        /// Standard dialog control IDs IDCANCEL, IDYES and IDNO.
        /// </summary>
        const int BTN_Cancel = 2;
        const int BTN_Yes = 6;
        const int BTN_No = 7;
        const uint SWP_NOZORDER = 0x0004;

        [DllImport("User32.DLL", SetLastError=true)] //指明了下面这个方法来自user32.dll
        internal static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint); //声明该方法
        [DllImport("user32.dll")]
        private static extern bool UpdateWindow(IntPtr hWnd);
        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr GetParent(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(IntPtr hWnd, ref POINT lpPoint);
        [DllImport("user32.dll")]
        public static extern long GetWindowRect(IntPtr hWnd, ref Rectangle lpRect);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, WinHookProc lpfn, IntPtr hInstance, int threadId);
        [DllImport("user32.dll")]
        private static extern int UnhookWindowsHookEx(IntPtr idHook);
        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr idHook, int nCode, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int GetWindowTextLength(IntPtr hWnd);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxLength);
        [DllImport("user32.dll")]
        private static extern int EndDialog(IntPtr hDlg, IntPtr nResult);
        [DllImport("user32.dll")]
        private static extern bool EnumChildWindows(IntPtr hWndParent, EnumChildProc lpEnumFunc, IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, Int32 nMaxCount);
        [DllImport("user32.dll")]
        private static extern int GetDlgCtrlID(IntPtr hwndCtl);
        [DllImport("user32.dll")]
        private static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SetWindowText(IntPtr hWnd, string lpString);

        /// <summary>
        /// Delegates are held in static fields so the garbage collector cannot collect them while
        /// native code still holds their function pointers.
        /// </summary>
        private static WinHookProc hookProc;
        private static EnumChildProc enumProc;

        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }
            public static implicit operator Point(POINT p)
            {
                return new Point(p.X, p.Y);
            }
            public static implicit operator POINT(Point p)
            {
                return new POINT(p.X, p.Y);
            }
        }

        /// <summary>
        /// Managed layout of the record whose address the hook receives in lParam.
        /// </summary>
        public struct CWPRETSTRUCT
        {
            public IntPtr lResult;
            public IntPtr lParam;
            public IntPtr wParam;
            public uint message;
            public IntPtr hwnd;
        };

        private delegate bool EnumChildProc(IntPtr hWnd, IntPtr lParam);
        private delegate IntPtr WinHookProc(int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Screen DPI divided by 96, measured on first use; -1 means it has not been measured yet.
        /// </summary>
        private static double ratioDpiX = -1;

        [ThreadStatic]
        static IntPtr hHook;
        [ThreadStatic]
        static int nButton;

        /// <summary>
        /// Shared by all threads, unlike the hook handle. An empty label adds no width when
        /// positions are computed.
        /// </summary>
        public static string Yes = "";
        public static string No = "";
        public static string Cancel = "";

        static CustomDialogOptions()
        {
            hookProc = MessageBoxHookProc;
            enumProc = EnumeWndProc;
            hHook = IntPtr.Zero;
        }

        public static void BeginHook()
        {
            if (hHook != IntPtr.Zero)
            {
                // Only one hook per thread; a second BeginHook without EndHook throws.
                throw new NotSupportedException("Hook has been launched, end it up first!");
            }

            // A zero module handle together with the current native thread ID makes the hook local
            // to this thread.
            hHook = SetWindowsHookEx(WH_CALLWNDPROCRET, hookProc, IntPtr.Zero, AppDomain.GetCurrentThreadId());
        }

        public static void EndHook()
        {
            if (hHook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(hHook);
                hHook = IntPtr.Zero;
            }
            ReInit();
        }

        private static void ReInit()
        {
            Yes = "";
            No = "";
            Cancel = "";
        }

        private static IntPtr MessageBoxHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // Negative codes must be passed on untouched, as the hook contract requires.
            if (nCode < 0)
            {
                return CallNextHookEx(hHook, nCode, wParam, lParam);
            }

            CWPRETSTRUCT msg = (CWPRETSTRUCT)Marshal.PtrToStructure(lParam, typeof(CWPRETSTRUCT));
            IntPtr hook = hHook;
            
            if (msg.message == WM_INITDIALOG)
            {
                // A capacity of 10 holds both class names compared here. Longer names are
                // truncated and cannot match.
                StringBuilder lpClassName = new StringBuilder(10);
                GetClassName(msg.hwnd, lpClassName, lpClassName.Capacity);

                if (lpClassName.ToString() == "#32770")
                {
                    nButton = 0;
                    EnumChildWindows(msg.hwnd, enumProc, IntPtr.Zero);
                    // When exactly one of the three buttons was relabelled and the dialog has a
                    // Cancel-ID item, that item gets the Yes label, replacing the Cancel label set
                    // during enumeration.
                    if (nButton == 1)
                    {
                        IntPtr hCancelWnd = GetDlgItem(msg.hwnd, BTN_Cancel);
                        if (hCancelWnd != IntPtr.Zero)
                        {
                            SetWindowText(hCancelWnd, Yes);
                        }
                    }
                }
            }
            return CallNextHookEx(hook, nCode, wParam, lParam);
        }

        private static bool EnumeWndProc(IntPtr hWnd, IntPtr lParam)
        {
            StringBuilder lpClassName = new StringBuilder(10);
            GetClassName(hWnd, lpClassName, lpClassName.Capacity);
            
            if (lpClassName.ToString() == "Button")
            {
                string sText = "";
                int dlgCtrlID = GetDlgCtrlID(hWnd);

                switch (dlgCtrlID)
                {
                    case BTN_Cancel:
                        sText = Cancel;
                        break;
                    case BTN_Yes:
                        sText = Yes;
                        break;
                    case BTN_No:
                        sText = No;
                        break;
                    default:
                        // Children with other IDs are left untouched. Returning true keeps the
                        // enumeration going over every child.
                        return true;
                }
                // Set Button Text
                SetWindowText(hWnd, sText);

                Rectangle wndRect = new Rectangle();
                // Win32 fills a RECT of left, top, right and bottom into the Rectangle's four int
                // fields. Width therefore holds the right edge and Height the bottom edge. For a
                // button spanning screen x 500 to 575, originWidth is 75.
                GetWindowRect(hWnd, ref wndRect);

                // Calculate real ltrb
                int l = wndRect.Left;
                int t = wndRect.Top;
                int r = wndRect.Width;
                int b = wndRect.Height;
                POINT ltScr = new POINT(l, t);
                POINT rbScr = new POINT(r, b);
                int originWidth = rbScr.X - ltScr.X;

                // Both corners are converted to the parent's client coordinates, which MoveWindow
                // expects; the height is taken from the converted corners.
                ScreenToClient(GetParent(hWnd), ref ltScr);
                ScreenToClient(GetParent(hWnd), ref rbScr);

                int txtWidth = CalculateTextWidth(sText);
                // A button is never made narrower than its original width.
                txtWidth = txtWidth > originWidth ? txtWidth : originWidth;
                POINT newpos = CalculatePos(dlgCtrlID, originWidth, txtWidth, ltScr, rbScr);

                MoveWindow(hWnd, newpos.X, newpos.Y, txtWidth, rbScr.Y - ltScr.Y, true);
                nButton++;
            }
            return true;
        }

        /// <summary>
        /// The current button's original width stands in as the default width when the growth of
        /// the other labels is measured. In the later layout the buttons are packed from the right
        /// with Cancel last, so each moves left by its own growth plus the growth of those to its
        /// right. With growths Yes 25, No 10 and Cancel 20, Yes shifts by 25 + 10 + 20 = 55. The XP
        /// branch re-centres the group instead: with growths 20, 10 and 30 the half-total is 30, so
        /// Yes shifts 30, No 10 and Cancel 0.
        /// </summary>
        private static POINT CalculatePos(int ctlId, int defaultWidth, int textLength, POINT lt, POINT rb)
        {
            bool isWinXp = SystemUtil.IsWindowsXP;
            if (isWinXp)
            {
                // Windows XP, according to OS original coding.
                if (ctlId == BTN_Yes)
                {
                    // move left half total width
                    int diff = GetOffset(No, defaultWidth);
                    diff += GetOffset(Cancel, defaultWidth);
                    diff += GetOffset(Yes, defaultWidth);
                    return new POINT(lt.X - diff / 2, lt.Y);
                }
                else if (ctlId == BTN_No)
                {
                    // move left all previous width + current width/2
                    int diff = GetOffset(Yes, defaultWidth) + GetOffset(No, defaultWidth) + GetOffset(Cancel, defaultWidth);
                    diff /= 2;
                    diff -= GetOffset(Yes, defaultWidth);
                    return new POINT(lt.X - diff, lt.Y);
                }
                else if (ctlId == BTN_Cancel)
                {
                    // move left half total width
                    int diff = GetOffset(Yes, defaultWidth) + GetOffset(No, defaultWidth) + GetOffset(Cancel, defaultWidth);
                    diff /= 2;
                    diff -= GetOffset(Yes, defaultWidth);
                    diff -= GetOffset(No, defaultWidth);
                    return new POINT(lt.X - diff, lt.Y);
                }
                return lt;
            }
            else
            {
                // Later Windows versions, according to OS original coding:
                if (ctlId == BTN_Cancel)
                {
                    // move left current text expansion
                    int diff = textLength - defaultWidth;
                    return new POINT(lt.X - diff, lt.Y);
                }
                else if (ctlId == BTN_No)
                {
                    // move left cancel expansion + text expansion
                    int diff = GetOffset(Cancel, defaultWidth);
                    diff += textLength - defaultWidth;
                    return new POINT(lt.X - diff, lt.Y);
                }
                else if (ctlId == BTN_Yes)
                {
                    // move left cancel expansion + no expansion + text expansion
                    int diff = GetOffset(No, defaultWidth);
                    diff += GetOffset(Cancel, defaultWidth);
                    diff += textLength - defaultWidth;
                    return new POINT(lt.X - diff, lt.Y);
                }
                return lt;
            }
        }

        private static int GetOffset(string text, int defaultWidth)
        {
            // Empty labels are not measured and add nothing. Growth is clamped at zero when the
            // text fits.
            if (text.Equals(""))
            {
                return 0;
            }
            int newlth = CalculateTextWidth(text);
            if (newlth > defaultWidth)
            {
                return newlth - defaultWidth;
            }
            return 0;
        }

        private static int CalculateTextWidth(String context)
        {
            // Measures in WPF units with no size limit, converts to pixels with the screen DPI
            // ratio, and adds a 16-pixel margin. 60 units at 144 DPI gives 60 × 1.5 + 16 = 106.
            TextBlock txt = new TextBlock();
            txt.Text = context;
            txt.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));

            if (ratioDpiX < 0)
            {
                // calculate for Screen Resolution
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    ratioDpiX = g.DpiX / 96;
                }
            }
            return (int)(txt.DesiredSize.Width * ratioDpiX) + 16;
        }
    }
}
