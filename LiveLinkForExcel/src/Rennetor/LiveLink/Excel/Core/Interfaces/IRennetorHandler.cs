/*
 * Dual COM interface with a fixed GUID whose only member is getversion.
 */
using System.Runtime.InteropServices;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    [Guid("CC3560B1-B44B-48D6-B6DF-8EA9F5A3E4C6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    interface IRennetorHandler
    {
        string getversion();
    }
}
