// Windows functions the add-in calls, missing from the sources: the COM message filter of the
// add-in's thread (ole32), the lock on a model's lock file (kernel32), and finding, showing and
// closing the server's windows (user32).
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Rennetor.LiveLink.Excel.Core
{
    public static class NativeMethods
    {
        [ComImport, Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IOleMessageFilter
        {
            [PreserveSig]
            int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);

            [PreserveSig]
            int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType);

            [PreserveSig]
            int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType);
        }

        [DllImport("ole32.dll", EntryPoint = "CoRegisterMessageFilter")]
        private static extern int Ole32CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);

        /// <summary>
        /// Makes newFilter the thread's message filter and gives the one it replaces. Where the
        /// platform has no COM (ole32 is absent, as under Mono on Linux) no call is filtered, there
        /// is no filter to replace, and oldFilter is null.
        /// </summary>
        public static int CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter)
        {
            try
            {
                return Ole32CoRegisterMessageFilter(newFilter, out oldFilter);
            }
            catch (DllNotFoundException)
            {
                oldFilter = null;
                return 0;
            }
        }

        [Flags]
        public enum LockFlags : uint
        {
            LOCKFILE_FAIL_IMMEDIATELY = 0x1,
            LOCKFILE_EXCLUSIVE_LOCK = 0x2
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Rect
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool LockFileEx(SafeFileHandle hFile, uint dwFlags, uint dwReserved, uint nNumberOfBytesToLockLow,
            uint nNumberOfBytesToLockHigh, ref NativeOverlapped lpOverlapped);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out Rect lpRect);

        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool EnumChildWindows(IntPtr hWndParent, EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        /// <summary>The first top-level window of the process whose title starts with the text; zero if none.</summary>
        public static void FindWindowInProcessByTitle(Process process, string title, out IntPtr window)
        {
            IntPtr found = IntPtr.Zero;
            EnumWindows((hWnd, lParam) =>
            {
                uint id;
                GetWindowThreadProcessId(hWnd, out id);
                var text = new StringBuilder(256);
                GetWindowText(hWnd, text, text.Capacity);
                if (id != process.Id || !text.ToString().StartsWith(title, StringComparison.Ordinal))
                {
                    return true;
                }

                found = hWnd;
                return false;
            }, IntPtr.Zero);
            window = found;
        }

        /// <summary>The first child window of that class; zero if none.</summary>
        public static void FindChildWindowByClassName(IntPtr parent, string className, out IntPtr window)
        {
            IntPtr found = IntPtr.Zero;
            EnumChildWindows(parent, (hWnd, lParam) =>
            {
                var name = new StringBuilder(256);
                GetClassName(hWnd, name, name.Capacity);
                if (name.ToString() != className)
                {
                    return true;
                }

                found = hWnd;
                return false;
            }, IntPtr.Zero);
            window = found;
        }

        /// <summary>
        /// Closes the main window of each running process of that name whose title starts with
        /// the given text.
        /// </summary>
        public static void CloseWindow(string processName, string title)
        {
            foreach (var process in Process.GetProcessesByName(processName))
            {
                if (process.MainWindowTitle.StartsWith(title, StringComparison.Ordinal))
                {
                    process.CloseMainWindow();
                }
            }
        }
    }
}
