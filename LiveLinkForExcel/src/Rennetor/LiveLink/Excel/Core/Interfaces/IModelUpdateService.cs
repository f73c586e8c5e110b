/*
 * Declares a single UpdateMain call taking an Excel interop Range.
 */
using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IModelUpdateService
    {
        void UpdateMain(Range range);
    }
}
