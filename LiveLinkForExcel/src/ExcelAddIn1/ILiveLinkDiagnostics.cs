/*
 * Declares three string diagnostics: a debug code, the assembly path and a DLL path.
 */
using RallaVik;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace ExcelAddIn1
{
    public interface ILiveLinkDiagnostics
    {
        string GetDebugCode();
        string GetAssemblyPath();
        string GetDLLPath();
    }
}
