/*
 * Exposes a point selection form. It has a dataset list with a selected index and a points list
 * with a SelectionMode. It also has an expression string and text for the messages shown when no
 * expression or point is given.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ExcelAddIn1
{
    public interface ISelectPointView
    {
        string DataSetLabel { get; set; }
        string SelectionLabel { get; set; }
        string ExpressionLabel { get; set; }
        string OkButton { get; set; }
        string CancelButtonText { get; set; }
        Icon FormIcon { get; set; }
        string Title { get; set; }
        string[] DataSets { get; set; }
        int DataSetsSelected { get; set; }
        string[] PointsDataSetList { get; set; }
        /// <summary>
        /// Unlike the select box view, both forms of point selection here can be set as well as
        /// read.
        /// </summary>
        int PointsListSelectedSingle { get; set; }
        int[] PointsListSelectedMulti { get; set; }
        SelectionMode PointsListSelectionMode { get; set; }
        string Expression { get; set; }
        string NoExpression { get; set; }
        string NoPointsSelected { get; set; }
    }
}
