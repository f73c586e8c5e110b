namespace IxteTia.Controls
{
    /// <summary>
    /// Interface for cells whose edit mode we want to turn on/off
    /// </summary>
    public interface ITableCellEditable
    {
        /// <summary>
        /// Lets a table decide, cell by cell, whether edit mode may start.
        /// </summary>
        bool IsEditable(int row, int column);
    }
}
