/*
 * Builds a HIDEDIALOGVIEW command carrying the name of the view to hide.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
  public class HideDialogViewCommand : MainWindowCommand {
    public HideDialogViewCommand(MainWindow mainWindow, string hideView)
      : base(mainWindow, CommandType.HIDEDIALOGVIEW) {
      AddParameter("HideView", hideView);
    }
  }
}
