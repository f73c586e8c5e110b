/*
 * Exposes a names list with its selection mode, title, icon and button text.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ExcelAddIn1
{
    public interface ISelectBoxView
    {
        Icon FormIcon { get; set; }
        string Title { get; set; }
        string OkButton { get; set; }
        string CancelButtonText { get; set; }
        string[] NamesList { get; set; }
        SelectionMode NamesListSelectionMode { get; set; }

        /// <summary>
        /// Selection can only be read back, either as one index or as an array of indices. Nothing
        /// here lets a caller set it.
        /// </summary>
        int NamesListSelectedSingle { get; }

        int[] NamesListSelectedMulti { get; }
    }
}
