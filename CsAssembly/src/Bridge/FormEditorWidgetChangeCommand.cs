/*
 * Sends the free-form layout of form editor widgets as one FORMEDITOR command. It carries parallel
 * arrays of paths, selection flags, positions and sizes, plus the margins and the resize, undo and
 * tree-selection flags. Widgets whose WPF element is not loaded are skipped entirely, so every
 * array has the same length and index i refers to the same widget.
 */
using System.Collections.Generic;
using Rennetor.Command;
using IxteTia.FormEditor;

namespace IxteTia.Bridge {
  /// <summary>Updates the form editor with changes committed by the desktop.
  ///</summary>
  class FormEditorWidgetChangeCommand : MainWindowCommand {

    /// <summary>Creates an instance</summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    public FormEditorWidgetChangeCommand(MainWindow mainWindow, string viewID,
      List<FormEditorWidget> editorWidgets, List<FormEditorWidget> selectedEditorWidgets,
      int horizontalMargin, int verticalMargin,
      FormEditorWidget lastClickedWidget, bool hasResizedWidgetHorizontally,
      bool hasResizedWidgetVertically, bool addToUndoStack, bool updateTreeSelect)
      : base(mainWindow, CommandType.FORMEDITOR) {

      // When the last clicked widget is selected, it is moved to the front so it comes first in
      // every array. This changes the caller's editorWidgets list in place. If that widget is not
      // selected, the order stays as given.
      if (selectedEditorWidgets.Contains(lastClickedWidget)) {
        editorWidgets.Remove(lastClickedWidget);
        editorWidgets.Insert(0, lastClickedWidget);
      }

      List<string> paths = new List<string>();
      List<string> selected = new List<string>();
      List<int> xPositions = new List<int>();
      List<int> yPositions = new List<int>();
      List<int> zPositions = new List<int>();
      List<int> widths = new List<int>();
      List<int> heights = new List<int>();
      foreach (FormEditorWidget widget in editorWidgets) {
        if (widget.Widget.IsLoaded) {
          xPositions.Add(widget.XPos);
          yPositions.Add(widget.YPos);
          zPositions.Add(widget.ZPos);
          widths.Add(widget.Width);
          heights.Add(widget.Height);
          paths.Add(widget.EntityPath);
          // Selection is sent as the strings on or off, not as booleans.
          selected.Add(selectedEditorWidgets.Contains(widget) ? "on" : "off");
        }
      }
      AddParameter("ViewContainer", viewID);
      AddParameter("EntityPaths", paths.ToArray());
      AddParameter("Selected", selected.ToArray());
      AddParameter("Xpos", xPositions.ToArray());
      AddParameter("Ypos", yPositions.ToArray());
      AddParameter("Zpos", zPositions.ToArray());
      AddParameter("Width", widths.ToArray());
      AddParameter("Height", heights.ToArray());
      AddParameter("HorizontalMargin", horizontalMargin);
      AddParameter("VerticalMargin", verticalMargin);
      AddParameter("ResizedHorizontally", hasResizedWidgetHorizontally);
      AddParameter("ResizedVertically", hasResizedWidgetVertically);
      AddParameter("AddToUndo", addToUndoStack);
      AddParameter("TreeSelect", updateTreeSelect);
    }
  }
}
