/*
 * Extends ICommand with the chosen table tag, a selected flag and calls that fetch the table size
 * and data set.
 */
namespace ExcelAddIn1
{
    public interface ITablesFormSelector : ICommand
    {
        string TableTag { get; }
        bool IsSelected { get; }
        void RetrieveTableSize();
        void RetrieveTablesDataSet();
    }
}
