/*
 * Carries the derived-values dialog's captions, the NamesList and TagsList arrays, and the shared
 * DialogProperties between a controller and the form.
 */
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IDerivedValuesView
    {

        string Title { get; set; }
        System.Drawing.Icon FormIcon { get; set; }
        string OkButton { get; set; }
        string CancelButtonText { get; set; }
        string DerivedValuesLabel { get; set; }
        string[] NamesList { get; set; }
        string[] TagsList { get; set; }
        /// <summary>
        /// The selection can be read in two read-only forms, one int and one int array, to suit
        /// single or multiple selection modes.
        /// </summary>
        SelectionMode NamesListSelectionMode { get; set; }
        int NamesListSelectedSingle { get; }
        int[] NamesListSelectedMulti { get; }
        IDialogProperties DialogProperties{get; set; }
    }
}
