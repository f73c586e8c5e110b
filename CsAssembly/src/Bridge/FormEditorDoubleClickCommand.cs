using Rennetor.Command;

namespace IxteTia.Bridge {
  /// <summary>Notify server of double click on widget in Form Editor.
  ///</summary>
  public class FormEditorDoubleClickCommand : MainWindowCommand {
    /// <summary>Creates a FormEditorDoubleClickCommand given</summary>
    /// <param name="mainWindow">The MainWindow for this command</param>
    /// <param name="entityPath">The entity path of the widgt that was clicked.</param>
    /// <param name="altClick">True if there was an Alt (Option) key down during the click.</param>
    /// <param name="ctrlClick">True if there was an Ctrl (Command) key down during the click.</param>
    public FormEditorDoubleClickCommand(MainWindow mainWindow, string entityPath, bool altClick, bool ctrlClick)
      : base(mainWindow, CommandType.FORMEDITORDOUBLECLICK) {
        // The modifier flags are sent as given, so the server decides what each key combination
        // means.
        AddParameter("EntityPath", entityPath);
        AddParameter("AltClick", altClick);
        AddParameter("CtrlClick", ctrlClick);
    }
  }
}
