using Rennetor.Command;

namespace IxteTia.Bridge {
  /// <summary>This notify the server that the view was
  /// activated.
  /// </summary>
  public class ViewActivatedCommand : MainWindowCommand {
    public ViewActivatedCommand(MainWindow mainWindow, string viewContainer, bool active)
      : base(mainWindow, CommandType.ACTIVATEVIEW) {
      AddParameter("ViewContainer", viewContainer);
      AddParameter("Active", active);
    }

    /// <summary>
    /// Activation changes are dropped after dispose, so no reply is needed for a closed window.
    /// </summary>
    public override bool IgnoreAfterDispose() {
      return true;
    }
  }
}
