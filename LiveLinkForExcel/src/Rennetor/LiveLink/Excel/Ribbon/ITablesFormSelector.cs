namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface which TablesFormSelector classes need to. For example: ExportTablesSelector
    /// and ModelLoader. Each class will extend this interface. For example, IExportTablesSelector
    /// will extend ITablesFormSelector.
    /// </summary>
    public interface ITablesFormSelector : Core.Interfaces.ICommand
    {
        /// <summary>
        /// Tag of the chosen table; it is only meaningful when IsSelected is true.
        /// </summary>
        string TableTag { get; }
        bool IsSelected { get; }

        /// <summary>
        /// Size lookup and data set retrieval are split so the size can be shown before the whole
        /// table is fetched.
        /// </summary>
        void RetrieveTableSize();
        void RetrieveTablesDataSet();
    }
}
