/*
 * Reports the exact Windows build as a string and answers two separate 64-bit checks, Is64bit and
 * Is64bitLiveLink.
 */
using System;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IWindowsDiagnostics
    {
        string GetWindowsExactBuild();
        Boolean Is64bit();
        Boolean Is64bitLiveLink();
    }
}
