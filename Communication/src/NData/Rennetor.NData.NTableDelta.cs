/*
 * Carries a table change as either a full Content snapshot or lists of deltas: cell updates, added
 * and removed rows and columns, moved columns, choice data and headers. All delta lists start
 * empty, while Content, RemovedRows and RemovedColumns start null.
 */
using System.Collections.Generic;
namespace Rennetor.NData
{
    public class NTableDelta{
        /// <summary>
        /// Value -2; the constructor uses it as the starting value for both Row and Column.
        /// </summary>
        public static readonly int NOSELECT = -2;
        public int Row{get;set;}
        public int Column{get;set;}
        // for table init, and for rebuilding and older
        // GUI implementations that do not support deltas
        public NTableContent Content{get;set;}
        // for delta updates
        public List<NTableCellUpdate> CellUpdates {get;set;}
        public List<NTableRowOrColumn> AddedRows {get;set;}
        public int[] RemovedRows {get;set;}
        public List<NTableColumn> AddedColumns {get;set;}
        public List<NTableRowOrColumn> AddedColumnData {get;set;}
        public List<NTableChoiceColumn> ChoiceData {get; set;}
        public int[] RemovedColumns {get;set;}
        public List<NTableColumn> MovedColumns {get;set;}
        public List<NTableHeader> Headers {get;set;}

        public NTableDelta():base(){
            this.CellUpdates = new List<NTableCellUpdate>();
            this.AddedRows = new List<NTableRowOrColumn>();
            this.AddedColumns = new List<NTableColumn>();
            this.AddedColumnData = new List<NTableRowOrColumn>();
            this.MovedColumns = new List<NTableColumn>();
            this.ChoiceData = new List<NTableChoiceColumn>();
            this.Headers = new List<NTableHeader>();
            this.Row = NOSELECT;
            this.Column = NOSELECT;
        }
    }
}
