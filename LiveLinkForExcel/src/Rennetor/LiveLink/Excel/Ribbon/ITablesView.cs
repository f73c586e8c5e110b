using System.Linq;
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface to be implemented by a TablesView class.
    /// The TablesView has labels and controls which need to be passed to the 
    /// TablesController and other classes from outside it.
    /// </summary>
    public interface ITablesView
    {
        string FormText { get; set; }
        string TableLabel { get; set; }
        string SizeLabel { get; set; }
        string OkButton { get; set; }
        string CancelButtonText { get; set; }
        Icon FormIcon { get; set; }
        /// <summary>
        /// Set by SetLocation on the controller before the form is shown.
        /// </summary>
        Point FormLocation { get; set; }

        string[] TableNames { get; set; }
        /// <summary>
        /// Index into TableNames.
        /// </summary>
        int TableNamesSelected { get; set; }

        /// <summary>
        /// Text shown for the selected table's size; it is refreshed when the selection changes.
        /// </summary>
        string TableSize { get; set; }
    }
}
