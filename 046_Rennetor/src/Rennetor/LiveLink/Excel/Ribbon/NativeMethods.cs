// Windows functions the ribbon calls, missing from the sources: the COM message filter of the
// add-in's thread (ole32) and closing the server window of a model that failed to load.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Rennetor.LiveLink.Excel.Ribbon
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
