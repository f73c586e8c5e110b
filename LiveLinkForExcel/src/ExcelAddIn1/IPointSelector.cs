/*
 * Declares a point selection command holding data set, expression, a data set list with selected
 * indexes, dialog properties, tags and a selection flag.
 */
using System.Windows.Forms;
using Util;
using RallaVik;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IPointSelector : ICommand
    {
        string DataSet { get; set; }
        string Expression { get; set; }
        string[] PointsDataSetList { get; set; }
        int[] PointsDataSetListSelected { get; set; }
        /// <summary>
        /// RennetorPointsSelected is get-only, unlike the read/write PointsDataSetListSelected.
        /// </summary>
        int[] RennetorPointsSelected { get; }
        IDialogProperties DialogProperties { get; set; }
        bool IsSelected { get; }
        void GetPoints(string dataset);
        string[] Tags { get; set; } 

    }


}
