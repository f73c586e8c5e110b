/*
 * Declares a small COM dual interface that reports whether a parameter name exists and lists the
 * parameter names.
 */
using System.Runtime.InteropServices;

namespace FenteVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("c6963236-9d3c-438a-8501-9b19e9e99b14")]
    public interface ParameterContainer
    {
        bool hasParam(string pname);

        string[] param();
    }
}
