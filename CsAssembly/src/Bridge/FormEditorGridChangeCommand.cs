/*
 * Snapshots a form editor WPF Grid and its widgets into one command, sent as FORMEDITORGRIDCHANGE
 * or, when leaving grid mode, as FORMEDITORLEAVEGRID. The constructor picks the type, then
 * addParameters walks the widgets and the grid's row and column definitions. It builds parallel
 * lists and sends them as arrays, so index i of every widget list describes the same widget.
 * IsBlocking returns true for every type except FORMEDITORLEAVEGRID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Rennetor.Command;
using System.Windows;
using IxteTia.FormEditor;

namespace IxteTia.Bridge {
  /// <summary>Updates the form editor gird with changes applied by the desktop.
  ///</summary>
  public class FormEditorGridChangeCommand : MainWindowCommand {

    /// <summary>Creates an FormEditorGridChangeCommand</summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    /// <param name="viewID">The id of the view container where the form editor resides</param>
    /// <param name="leavingGridMode">True if the form editor is transitioning
    /// from a gird layout to another type of layout</param>
    public FormEditorGridChangeCommand(MainWindow mainWindow, string viewID, Grid grid, List<FormEditorWidget> widgets, 
      int horizontalMargin, int verticalMargin, bool leavingGridMode, bool addToUndo, string resizedWidgetHorizontally, string resizedWidgetVertically)
      : base(mainWindow, leavingGridMode ? CommandType.FORMEDITORLEAVEGRID : CommandType.FORMEDITORGRIDCHANGE) {
      // Only the leave-grid path catches failures; an exception while building a normal grid
      // change reaches the caller.
      if (leavingGridMode) {
        try {
          addParameters(viewID, grid, widgets, horizontalMargin, verticalMargin, leavingGridMode, 
            addToUndo, resizedWidgetHorizontally, resizedWidgetVertically);
        } catch (Exception e) {
          // The command is still built, carrying the exception message under Error instead of
          // failing the constructor.
          AddParameter("Error", e.Message);
        }
      } else
        addParameters(viewID, grid, widgets, horizontalMargin, verticalMargin, leavingGridMode, 
          addToUndo, resizedWidgetHorizontally, resizedWidgetVertically);
    }

    /// <summary>
    /// Widget data follows the order of widgets, and row and column data follow the order of the
    /// grid's definitions; all sizes are truncated to int.
    /// </summary>
    private void addParameters(string viewID, Grid grid, List<FormEditorWidget> widgets,
      int horizontalMargin, int verticalMargin, bool leavingGridMode, bool addToUndo,
      string resizedWidgetHorizontally, string resizedWidgetVertically){
      List<string> paths = new List<string>();
      List<int> xPos = new List<int>();
      List<int> yPos = new List<int>();
      List<int> width = new List<int>();
      List<int> heights = new List<int>();
      List<string> horizontalAlignments = new List<string>();
      List<string> verticalAlignments = new List<string>();
      List<int> rows = new List<int>();
      List<int> columns = new List<int>();
      List<int> rowSpans = new List<int>();
      List<int> columnSpans = new List<int>();

      foreach (FormEditorWidget w in widgets) {
        FrameworkElement fw = w.Widget;
        Point position = fw.TranslatePoint(new Point(0, 0), grid);
        paths.Add(w.EntityPath);
        // The position is the widget's top-left corner relative to the grid, shifted by the gap
        // between the requested margin and the widget's own margin, and never less than that
        // margin. Example: horizontalMargin 8, Margin.Left 3 and position.X 10.6 give floor 10 + 5
        // = 15.
        int deltaXPos = horizontalMargin - (int)fw.Margin.Left;
        int deltaYPos = verticalMargin - (int)fw.Margin.Top;
        xPos.Add(Math.Max(horizontalMargin, (int)Math.Floor(position.X) + deltaXPos));
        yPos.Add(Math.Max(verticalMargin, (int)Math.Floor(position.Y) + deltaYPos));
        // Width is -1 for a stretched widget while staying in grid mode; when leaving grid mode
        // the rendered width is sent instead. Heights follow the same rule.
        width.Add(fw.HorizontalAlignment == HorizontalAlignment.Stretch && !leavingGridMode ? -1 : (int)fw.ActualWidth);
        heights.Add(fw.VerticalAlignment == VerticalAlignment.Stretch && !leavingGridMode ? -1 : (int)fw.ActualHeight);
        horizontalAlignments.Add(fw.HorizontalAlignment.ToString());
        verticalAlignments.Add(fw.VerticalAlignment.ToString());
        rows.Add(Grid.GetRow(fw));
        columns.Add(Grid.GetColumn(fw));
        rowSpans.Add(Grid.GetRowSpan(fw));
        columnSpans.Add(Grid.GetColumnSpan(fw));
      }
      List<string> rowDefinitions = new List<string>();
      List<string> columnDefinitions = new List<string>();
      List<int> fixedColumns = new List<int>();
      List<int> fixedRows = new List<int>();
      List<int> actualHeights = new List<int>();
      List<int> actualWidths = new List<int>();
      // Each row maps to none for Auto, grow for Star, and fixed otherwise. Only fixed rows carry
      // a nonzero FixedRows entry, and ActualHeights holds the rendered height for every kind.
      foreach (RowDefinition row in grid.RowDefinitions) {
        if (row.Height.IsAuto) {
          rowDefinitions.Add("none");
          fixedRows.Add(0);
        } else if (row.Height.IsStar) {
          rowDefinitions.Add("grow");
          fixedRows.Add(0);
        } else {
          rowDefinitions.Add("fixed");
          fixedRows.Add((int)row.Height.Value);
        }
        actualHeights.Add((int)row.ActualHeight);
      }
      // Columns use the same mapping into ColumnDefinitions, FixedColumns and ActualWidths.
      foreach (ColumnDefinition column in grid.ColumnDefinitions) {
        if (column.Width.IsAuto) {
          columnDefinitions.Add("none");
          fixedColumns.Add(0);
        } else if (column.Width.IsStar) {
          columnDefinitions.Add("grow");
          fixedColumns.Add(0);
        } else {
          columnDefinitions.Add("fixed");
          fixedColumns.Add((int)column.Width.Value);
        }
        actualWidths.Add((int)column.ActualWidth);
      }
      AddParameter("LeavingGrid", leavingGridMode);
      // The resized-widget names are added only when non-null, so a missing key means no widget
      // was named for that direction.
      if (resizedWidgetHorizontally != null)
        AddParameter("ResizedWidgetHorizontally", resizedWidgetHorizontally);
      if (resizedWidgetVertically != null)
        AddParameter("ResizedWidgetVertically", resizedWidgetVertically);
      AddParameter("GridWidth", (int)grid.ActualWidth);
      AddParameter("GridHeight", (int)grid.ActualHeight);
      AddParameter("ViewContainer", viewID);
      AddParameter("EntityPaths", paths.ToArray());
      AddParameter("Xpos", xPos.ToArray());
      AddParameter("Ypos", yPos.ToArray());
      AddParameter("Widths", width.ToArray());
      AddParameter("Heights", heights.ToArray());
      AddParameter("HorizontalAlignments", horizontalAlignments.ToArray());
      AddParameter("VerticalAlignments", verticalAlignments.ToArray());
      AddParameter("Rows", rows.ToArray());
      AddParameter("Columns", columns.ToArray());
      AddParameter("RowSpans", rowSpans.ToArray());
      AddParameter("ColumnSpans", columnSpans.ToArray());
      AddParameter("RowDefinitions", rowDefinitions.ToArray());
      AddParameter("ColumnDefinitions", columnDefinitions.ToArray());
      AddParameter("FixedColumns", fixedColumns.ToArray());
      AddParameter("FixedRows", fixedRows.ToArray());
      AddParameter("ActualHeights", actualHeights.ToArray());
      AddParameter("ActualWidths", actualWidths.ToArray());
      AddParameter("HorizontalMargin", horizontalMargin);
      AddParameter("VerticalMargin", verticalMargin);

      AddParameter("AddToUndo", addToUndo);
    }

    /// <summary>
    /// A leave-grid command does not block; every grid change does.
    /// </summary>
    public override bool IsBlocking() {
      return CommandName != CommandType.FORMEDITORLEAVEGRID;
    }
  }
}
