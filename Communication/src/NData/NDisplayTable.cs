/*
 * Table widget data: column headers, rows of string cells, selection indices and per-cell
 * foregrounds, with the cell rows also exposed through the SourceWidgetBinaryData override.
 */
using System.Collections.Generic;

namespace Rennetor.NData {
    /// <summary>
    /// Communicates db control's displaytable control
    /// </summary>
    public class NDisplayTable : NWidget {
        public List<string> ColumnHeaders { get; set; }
        public string[][] TableData { get; set; }
        public int[] Selected { get; set; }
        public bool MultiSelect { get; set; }
        public int[] DefaultColumnWidths { get; set; }
        public List<NTableCellForeground> Foregrounds { get; set; }

        public NDisplayTable()
        {
            ColumnHeaders = new List<string>();
            // Starts with zero rows rather than null, so readers can iterate without a null check.
            TableData = new string[(0)][];
            Foregrounds = new List<NTableCellForeground>();
            DefaultColumnWidths = new int[0];
        }

        /// <summary>
        /// The setter casts directly, so a value that is not a string[][] throws
        /// InvalidCastException, while null passes through and clears the rows.
        /// </summary>
        public override object SourceWidgetBinaryData
        {
            get { return TableData; }
            set { TableData = (string[][]) value; }
        }
    }
}
