/*
 * Declares parameter sweep data: GetSweepInfo takes a data set name, and the data set, parameter
 * strings and Sol are read/write.
 */
using System.Windows.Forms;
using Util;
using RallaVik;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IParamSweepInfo
    {
        string Dataset {get; set;}
        void GetSweepInfo(string dataset);
        string[] ParamStrings {get; set;}
        string[] Sol { get; set; }
    }


}
