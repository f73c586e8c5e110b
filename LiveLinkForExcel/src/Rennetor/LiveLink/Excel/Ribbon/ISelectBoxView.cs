/*
 * Describes a list-picking dialog: captions, icon, the names shown, and the selected entries read
 * back as one index or an index array, depending on selection mode.
 */
using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface ISelectBoxView
    {
        System.Drawing.Icon FormIcon { get; set; }
        string Title { get; set; }
        string OkButton { get; set; }
        string CancelButtonText { get; set; }
        string[] NamesList { get; set; }
        System.Windows.Forms.SelectionMode NamesListSelectionMode { get; set; }
        int NamesListSelectedSingle { get; }
        int[] NamesListSelectedMulti { get; }
    }
}
