/*
 * Exposes a sweep form. It has a study list with a selected index, column header text for sweep
 * type, parameter name, value list and range, an expressions string and a list of SweepData rows.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ExcelAddIn1 {
    public interface ISweepView {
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
        string[] StudyComboBox { get; set; }
        int StudyComboBoxSelected { get; set; }
        string NameHeader { get; set; }
        string Expressions { get; set; }
        List<SweepData> SweepDataList { get; set; }
        /// <summary>
        /// Row count can only be read here, while SweepDataList is replaced as a whole list.
        /// </summary>
        int DataGridViewRowCount { get; }
    }
}
