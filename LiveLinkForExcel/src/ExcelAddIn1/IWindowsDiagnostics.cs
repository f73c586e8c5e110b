/*
 * Gives a Windows build string and two 64-bit checks, one general and one for LiveLink.
 */
namespace ExcelAddIn1
{
    public interface IWindowsDiagnostics
    {
        string GetWindowsExactBuild();

        bool Is64bit();

        bool Is64bitLiveLink();
    }
}
