/*
 * Builds WIDGETTABLECHANGE requests for a table widget. A cell is addressed either by row and
 * column index or, in the NAMEDDATA form, by a row name plus the index of the column that holds
 * that name. Either way the value reaches the base as a one-element array.
 */
using System.Windows;
namespace IxteTia.Bridge {
    public class WidgetTableChangeCommand : WidgetChangeCommand {
        #region Enums
        /// <summary>
        /// Sent by enum name through ToString, so renaming a member changes the string that goes
        /// out.
        /// </summary>
        public enum ChangeType {
            BOOLDATA,
            CLICKED_COLUMN_HEADER,
            DATA,
            NAMEDDATA,
            SELECT
        }
        #endregion
        #region Constructors
        public WidgetTableChangeCommand(MainWindow mainWindow, string tag, string viewTag,
                                        ChangeType changeType, int row, int column,
                                        string value)
            : base(mainWindow, null, tag, viewTag, ChangeWidgetType.TABLE, CommandType.WIDGETTABLECHANGE, new string[]{value}) {
            AddParameter("ChangeType", changeType.ToString());
            AddParameter("Row", row);
            AddParameter("Column", column);
        }

        /// <summary>
        /// Covers changes that carry no value. The base still receives a one-element array holding
        /// null.
        /// </summary>
        public WidgetTableChangeCommand(MainWindow mainWindow, string tag, string viewTag, ChangeType changeType, int row, int column)
            : this(mainWindow, tag, viewTag, changeType, row, column, null) {
        }

        /// <summary>
        /// A click on the header of the column; no row is meant (-1).
        /// </summary>
        public WidgetTableChangeCommand(MainWindow mainWindow, string tag, string viewTag, int column)
            : this(mainWindow, tag, viewTag, ChangeType.CLICKED_COLUMN_HEADER, -1, column, null) {
        }

        public WidgetTableChangeCommand(MainWindow mainWindow, string tag, string viewTag,
                                        string rowName, int nameColIndex, int column, 
                                        string value)
            : base(mainWindow, null, tag, viewTag, ChangeWidgetType.TABLE, CommandType.WIDGETTABLECHANGE, new string[] { value }) {
            // This form always sends NAMEDDATA and sends no Row parameter, only the row name and
            // the name column's index.
            AddParameter("ChangeType", ChangeType.NAMEDDATA.ToString());
            AddParameter("RowName", rowName);
            AddParameter("NameColIndex", nameColIndex);
            AddParameter("Column", column);
        }
        #endregion
    }
}
