/*
 * The tooltip text of the table cell at Row and Column.
 */
namespace Rennetor.NData
{
    public class NTableCellToolTip{
        public int Row{get;set;}
        public int Column{get;set;}
        public string Text{get;set;}
    }
}
