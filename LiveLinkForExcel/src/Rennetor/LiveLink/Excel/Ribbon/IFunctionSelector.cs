/*
 * Lets a command report whether a function was picked, the list of names, its selection mode and
 * the chosen index; all of these are read-only.
 */
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IFunctionSelector : ICommand
    {
        bool IsSelected { get; }
        string[] NamesList { get; }
        SelectionMode NamesListSelectionMode { get; }
        int SelectedName { get; }
    }
}
