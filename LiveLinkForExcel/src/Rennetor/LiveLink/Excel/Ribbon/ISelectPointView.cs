using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface to be implemented by a SelectPointView class.
    /// The SelectPointView has labels and controls which need to be passed to the 
    /// SelectPointController and other classes from outside it.
    /// </summary>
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
        /// Read this in single-selection mode and PointsListSelectedMulti in multi mode, as set by
        /// PointsListSelectionMode.
        /// </summary>
        int PointsListSelectedSingle { get; set; }
        int[] PointsListSelectedMulti { get; set; }
        SelectionMode PointsListSelectionMode { get; set; }

        string Expression { get; set; }
        /// <summary>
        /// NoExpression and NoPointsSelected are message texts shown when the input is missing.
        /// </summary>
        string NoExpression { get; set; }
        string NoPointsSelected { get; set; }
    }
}
