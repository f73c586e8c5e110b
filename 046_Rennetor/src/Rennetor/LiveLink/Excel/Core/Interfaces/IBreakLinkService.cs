using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    /// <summary>
    /// Removes the add-in's link from cells: the LiveLink comments and the named ranges on them
    /// (written from BreakLinkService, the COM service that implements it).
    /// </summary>
    public interface IBreakLinkService
    {
        void ClearComment(Range range);

        void ClearNamedRange(Range range);
    }
}
