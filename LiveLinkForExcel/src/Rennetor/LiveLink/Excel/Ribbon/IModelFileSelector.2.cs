using Rennetor.Excel.Table;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.ApplicationsLaunching;
using Microsoft.Office.Interop;
using Excel = Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface for the class which handles selection of a model file. 
    /// </summary>
    public interface IModelFileSelector : Core.Interfaces.ICommand
    {

    }
}
