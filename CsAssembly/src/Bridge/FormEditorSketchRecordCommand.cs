using System;
using System.Collections.Generic;
using System.Windows.Controls;
using IxteTia.FormEditor;

namespace IxteTia.Bridge {
  /// <summary>
  /// Records sketch-mode form editor actions. The Type parameter tells the server which kind of
  /// payload follows.
  /// </summary>
  public class FormEditorSketchRecordCommand : MainWindowCommand {
    ///<summary>Move widget(s) commad
    ///</summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    /// <param name="controls">Collection of changed controls</param>
    /// <param name="type">Command type</param>
    public FormEditorSketchRecordCommand(MainWindow mainWindow, ICollection<SelectedControl> controls, Type type)
      : base(mainWindow, Rennetor.Command.BridgeCommand.CommandType.FORMEDITORSKETCH) {
      List<string> paths = new List<string>();
      List<int> left = new List<int>();
      List<int> top = new List<int>();

      foreach (SelectedControl selectedControl in controls) {
        paths.Add(selectedControl.EditorWidget.EntityPath);
        // Positions are shifted by 20 to remove the canvas offset. For example, a canvas Left of
        // 35 is sent as 15.
        left.Add((int)Canvas.GetLeft(selectedControl.Control) - 20);
        top.Add((int)Canvas.GetTop(selectedControl.Control) - 20);
      }

      AddParameter("EntityPaths", paths.ToArray());
      AddParameter("Left", left.ToArray());
      AddParameter("Top", top.ToArray());
      AddParameter("Type", type.ToString());
    }
    ///<summary>Resize the selection
    ///</summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    /// <param name="delta">Delta value to resize</param>
    /// <param name="type">Type resize width or height</param>
    public FormEditorSketchRecordCommand(MainWindow mainWindow, int delta, Type type)
      : base(mainWindow, Rennetor.Command.BridgeCommand.CommandType.FORMEDITORSKETCH) {
      AddParameter("Delta", delta);
      AddParameter("Type", type.ToString());
    }

    ///<summary>Select or deselct tree item
    ///</summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    /// <param name="widget">The widgetto select</param>
    /// <param name="select">True for select, false for deselct</param>
    /// <param name="clearOthers">True if others selection should be cleared</param>
    /// <param name="type">The command type</param>
    public FormEditorSketchRecordCommand(MainWindow mainWindow, FormEditorWidget widget, bool select, bool clearOthers, Type type)
      : base(mainWindow, Rennetor.Command.BridgeCommand.CommandType.FORMEDITORSKETCH) {
      // The widget must not be null, because its EntityPath is read directly.
      AddParameter("EntityPath", widget.EntityPath);
      AddParameter("Select", select);
      AddParameter("Clear", clearOthers);
      AddParameter("Type", type.ToString());
    }

    ///<summary>Delete widget(s) command
    ///</summary>
    /// <param name="mainWindow">Is passed on to the super constructor</param>
    /// <param name="controls">Collection of deleted widgets</param>
    /// <param name="type">Command type</param>
    public FormEditorSketchRecordCommand(MainWindow mainWindow, ICollection<FormEditorWidget> controls, Type type)
      : base(mainWindow, Rennetor.Command.BridgeCommand.CommandType.FORMEDITORSKETCH) {
      // Only entity paths are sent for a delete; no positions go with them.
      List<string> paths = new List<string>();
      foreach (FormEditorWidget widget in controls) {
        paths.Add(widget.EntityPath);
      }
      AddParameter("EntityPaths", paths.ToArray());
      AddParameter("Type", type.ToString());
    }

    /// <summary> Command that records margin change.
    /// </summary>
    /// <param name="mainWindow">The MainWindow instance.</param>
    /// <param name="newMargin">The new margin value.</param>
    /// <param name="horizontal">Tells if the margin is in the horizontal or vertical direction.</param>
    /// <param name="type">The Recorder command type.</param>
    public FormEditorSketchRecordCommand(MainWindow mainWindow, int newMargin, bool horizontal, Type type)
      : base(mainWindow, Rennetor.Command.BridgeCommand.CommandType.FORMEDITORSKETCH) {
      AddParameter("Margin", newMargin);
      AddParameter("Horizontal", horizontal);
      AddParameter("Type", type.ToString());
    }

    /// <summary>The recorder operation type</summary>
    public enum Type {
      /// <summary>Move widget(s)</summary>
      MOVE,
      /// <summary>Resize widget(s)</summary>
      RESIZEWIDTH,
      /// <summary>Resize widget(s)</summary>
      RESIZEHEIGHT,
      /// <summary>Select one widget</summary>
      SELECT,
      /// <summary>Select multiple widgets</summary>
      MULTISELECT,
      /// <summary>Set margin in X or Y</summary>
      MARGIN
    }
  }
}
