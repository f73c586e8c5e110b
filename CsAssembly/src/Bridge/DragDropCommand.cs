/*
 * Builds DRAGDROP commands: one passes any method name, the other always sends DragStart and adds
 * ModelContext only when the context array is non-null.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
  public class DragDropCommand : MainWindowCommand {
    public DragDropCommand(MainWindow mainWindow, string method)
      : base(mainWindow, CommandType.DRAGDROP) {
      AddParameter("Method", method);
    }

    public DragDropCommand(MainWindow mainWindow, string[] modelContext)
      : base(mainWindow, CommandType.DRAGDROP) {
      AddParameter("Method", "DragStart");
      if (modelContext != null) {
        AddParameter("ModelContext", modelContext);
      }
    }
  }
}
