using System;

namespace IxteTia.Controls
{
    /// <summary>
    /// The column whose header was clicked in a Table.
    /// </summary>
    public class TableColumnHeaderClickEventArgs : EventArgs
    {
        public TableColumnHeaderClickEventArgs(int columnIndex)
        {
            Column = columnIndex;
        }

        public int Column { get; private set; }
    }
}
