/*
 * Reports the Windows build label from the registry and whether the operating system and the
 * current process are 64-bit.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Microsoft.Win32;

namespace Rennetor.LiveLink.Excel.Core
{
    internal class WindowsDiagnostics : IWindowsDiagnostics
    {
        public string GetWindowsExactBuild()
        {
            var res = Registry.GetValue(
                @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion",
                "BuildLabEx", "");

            // Registry.GetValue returns null when the key is missing, and as yields null for a
            // non-string value, so callers can receive null.
            return res as string;
        }
        public bool Is64bit()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// A 32-bit process on 64-bit Windows gets true from Is64bit and false here.
        /// </summary>
        public bool Is64bitLiveLink()
        {
            return Environment.Is64BitProcess;
        }
    }
}
