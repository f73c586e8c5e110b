using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface to be implemented by the SweepView class.
    /// The SweepView has labels and controls which need to be passed to the 
    /// SweepController and other classes from outside it.
    /// </summary>
    public interface ISweepView
    {
        string Title { get; set; }
        string StudyLabel { get; set; }
        string ExportButton { get; set; }
        string OkButton { get; set; }
        string CancelButtonText { get; set; }
        Icon FormIcon { get; set; }

        string SweepTypeDataColumnHeader { get; set; }
        string ParameterNameDataColumnHeader { get; set; }
        string ParameterValueListDataColumnHeader { get; set; }
        string RangeDataColumnHeader { get; set; }

        /// <summary>
        /// Study names; StudyComboBoxSelected indexes into this array.
        /// </summary>
        string[] StudyComboBox { get; set; }
        int StudyComboBoxSelected { get; set; }

        string NameHeader { get; set; }
        string Expressions { get; set; }

        /// <summary>
        /// One entry per sweep row; the grid row count is read-only and comes from the view.
        /// </summary>
        List<Core.SweepData> SweepDataList { get; set; }
        int DataGridViewRowCount { get; }
    }
}
