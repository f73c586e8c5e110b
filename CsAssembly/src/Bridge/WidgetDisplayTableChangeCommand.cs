/*
 * Sends a table change, either a row selection or a column header click, as a widget change with
 * its own command type. It adds the change type and the row indices.
 */
namespace IxteTia.Bridge
{
    using System.Collections.Generic;
    using Rennetor.Command;

    internal class WidgetDisplayTableChangeCommand : WidgetChangeCommand
    {
        public enum ChangeType
        {
            SELECT,
            CLICKED_COLUMN_HEADER
        }

        public bool isBlocking;
        /// <summary>
        /// No control is passed, so no dialog window is tracked. rows must be non-null because
        /// ToArray is called on it.
        /// </summary>
        public WidgetDisplayTableChangeCommand(MainWindow mainWindow, string tag, string viewTag, ChangeType changeType, List<int> rows, string value, bool isBlocking) 
            : base(mainWindow, null, tag, viewTag, ChangeWidgetType.TABLE, CommandType.WIDGETDISPLAYTABLECHANGE, new string[]{value})
        {
            this.isBlocking = isBlocking;
            AddParameter("ChangeType", changeType.ToString());
            AddParameter("Rows", rows.ToArray());
        }

        /// <summary>
        /// A click on the header of the column, sent as the value; no rows.
        /// </summary>
        public WidgetDisplayTableChangeCommand(MainWindow mainWindow, string tag, string viewTag, int column)
            : this(mainWindow, tag, viewTag, ChangeType.CLICKED_COLUMN_HEADER, new List<int>(), column.ToString(), false)
        {
        }

        /// <summary>
        /// Returns the flag given at construction; header clicks pass false.
        /// </summary>
        public override bool IsBlocking()
        {
            return isBlocking;
        }
    }
}
