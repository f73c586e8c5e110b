/*
 * A command whose results are a selected flag and the chosen indices into a names list.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IVariablesSelector : Core.Interfaces.ICommand
    {
        bool IsSelected { get; }
        int[] SelectedNames { get; }
    }
}
