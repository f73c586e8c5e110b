/*
 * Declares a command offering a list of names, its selection mode, the chosen index and whether a
 * choice was made.
 */
using System.Windows.Forms;

namespace ExcelAddIn1
{
    public interface IFunctionSelector : ICommand
    {
        bool IsSelected { get;  }
        string[] NamesList { get; }
        SelectionMode NamesListSelectionMode { get; }
        int SelectedName { get; }
    }
}
