/*
 * The foreground color of the table cell at Row and Column.
 */
namespace Rennetor.NData
{
    public class NTableCellForeground{
        public int Row{get;set;}
        public int Column{get;set;}
        public NColor Color{get;set;}
    }
}
