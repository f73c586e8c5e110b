using Excel = Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface for the class which handles snapshot export
    /// </summary>
    public interface IPlotGroupSelector : Core.Interfaces.ICommand
    {
    }
}
