/*
 * Exposes a tables form with a table name list, a selected index, a size string, labels, button
 * text, an icon and a settable location given as a Point.
 */
using System.Drawing;

namespace ExcelAddIn1
{
    public interface ITablesView
    {
        string FormText { get; set; }
        string TableLabel { get; set; }
        string SizeLabel { get; set; }
        string OkButton { get; set; }
        string CancelButtonText { get; set; }
        Icon FormIcon { get; set; }
        Point FormLocation { get; set; }
        string[] TableNames { get; set; }
        int TableNamesSelected { get; set; }
        string TableSize { get; set; }
    }
}
