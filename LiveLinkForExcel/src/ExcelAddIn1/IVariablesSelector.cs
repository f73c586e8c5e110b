/*
 * Extends ICommand with a selected flag and the chosen names as an int array.
 */
namespace ExcelAddIn1
{
    public interface IVariablesSelector : ICommand
    {
        bool IsSelected { get; }
        int[] SelectedNames { get; }
    }
}
