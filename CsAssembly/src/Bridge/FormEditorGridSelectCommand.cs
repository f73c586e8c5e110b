using System.Drawing;
using System.Windows.Controls;

namespace IxteTia.Bridge {
  /// <summary>Notifies the server of grid selections and grid operations in the form editor.
  ///</summary>
  public class FormEditorGridSelectCommand : MainWindowCommand {

    /// <summary>Constructor of Grid widget selection for Add Row/Column.
    /// </summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    /// <param name="viewID">The name of the View container</param>
    /// <param name="select">The type of operation</param>
    /// <param name="nr">The row/column number</param>
    public FormEditorGridSelectCommand(MainWindow mainWindow, string viewID, Select select, int nr)
      : base(mainWindow, Rennetor.Command.BridgeCommand.CommandType.FORMEDITORGRIDSELECT) {
      AddParameter("ViewContainer", viewID);
      AddParameter("Select", select.ToString());
      // These whole-grid operations carry no row or column number, so "Number" is omitted rather
      // than sent.
      if (!(select == Select.CLEAR || select == Select.CLEARROWCOL || select == Select.TABLE)) {
        AddParameter("Number", nr);
      }
    }
    /// <summary>Constructor of Grid widget selection for Add Remove Cell.
    /// </summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    /// <param name="viewID">The name of the View container</param>
    /// <param name="select">The type of operation</param>
    /// <param name="row">The row number</param>
    /// <param name="column">The column number</param>
    public FormEditorGridSelectCommand(MainWindow mainWindow, string viewID, Select select, int row, int column)
      : base(mainWindow, Rennetor.Command.BridgeCommand.CommandType.FORMEDITORGRIDSELECT) {
      AddParameter("ViewContainer", viewID);
      AddParameter("Select", select.ToString());
      AddParameter("Row", row);
      AddParameter("Column", column);
    }
    /// <summary>Constructor of Grid widget selection for Add Remove Cell
    /// </summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    /// <param name="viewID">The name of the View container</param>
    /// <param name="cellsToSelect">List of cells to select.</param>
    /// <param name="cellsToDeselect">List of cells to deselect.</param>
    public FormEditorGridSelectCommand(MainWindow mainWindow, string viewID, int[][] cellsToSelect, int[][] cellsToDeselect)
      : base(mainWindow, Rennetor.Command.BridgeCommand.CommandType.FORMEDITORGRIDSELECT) {
      // Each inner array is expected to describe one cell. Both lists are sent as given, with no
      // check for empty or null.
      AddParameter("ViewContainer", viewID);
      AddParameter("Select", Select.ADDREMOVECELLS.ToString());
      AddParameter("SelectCells", cellsToSelect);
      AddParameter("DeselectCells", cellsToDeselect);
    }

    /// <summary>Constructor of Grid Size recording  command.
    /// </summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    /// <param name="viewID">The name of the View container</param>
    /// <param name="entityPath">The widget entity path</param>
    /// <param name="size">The new total size in pixels</param>
    /// <param name="select">The type of operation</param>
    public FormEditorGridSelectCommand(MainWindow mainWindow, string viewID, string entityPath, int size, Select select)
      : base(mainWindow, Rennetor.Command.BridgeCommand.CommandType.FORMEDITORGRIDSELECT) {
      AddParameter("ViewContainer", viewID);
      AddParameter("Select", select.ToString());
      AddParameter("EntityPath", entityPath);
      AddParameter("Size", size);
    }

    /// <summary>Constructor of Grid Move widget command.
    /// </summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    /// <param name="viewID">The name of the View container</param>
    /// <param name="entityPath">The widget entity path</param>
    /// <param name="row">The grid row in pixels</param>
    /// <param name="column">The grid column in pixels</param>
    public FormEditorGridSelectCommand(MainWindow mainWindow, string viewID, string entityPath, int row, int column)
      : base(mainWindow, Rennetor.Command.BridgeCommand.CommandType.FORMEDITORGRIDSELECT) {
      AddParameter("ViewContainer", viewID);
      // The Select value is fixed here, so this overload always records a widget move.
      AddParameter("Select", Select.RECORD_MOVE_WIDGET.ToString());
      AddParameter("EntityPath", entityPath);
      AddParameter("Row", row);
      AddParameter("Column", column);
    }

    /// <summary>
    /// The enum names are sent as text through ToString, so renaming a member changes the protocol
    /// string.
    /// </summary>
    public enum Select {
      ROW
      , COLUMN
      , ADDROW
      , ADDCOLUMN
      , REMOVEROW
      , REMOVECOLUMN
      , SETCELL
      , ADDCELL
      , REMOVECELL
      , ADDREMOVECELLS
      , CLEAR
      , CLEARROWCOL
      , CLEAR_KEEPCOL
      , CLEAR_KEEPROW
      , TABLE
      , RECORD_TABLE_WIDTH
      , RECORD_TABLE_HEIGHT
      , RECORD_ROW_HEIGHT
      , RECORD_COL_WIDTH
      , RECORD_MOVE_WIDGET
      , RECORD_WIDGET_WIDTH
      , RECORD_WIDGET_HEIGHT
    }
  }
}
