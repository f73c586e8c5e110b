using Rennetor.Command;

namespace IxteTia.Bridge {
  /// <summary>Command to notify the server that a view is being displayed.
  /// </summary>
  class ViewShownCommand : MainWindowCommand {
    private bool blocking;
    public ViewShownCommand(MainWindow mainWindow, string viewTag, bool blocking) : base(mainWindow, CommandType.VIEWSHOWN) {
      this.blocking = blocking;
      AddParameter("ViewTag", viewTag);
      // NotifyViewManager is the inverse of blocking: only non-blocking shows ask the server to
      // notify the view manager.
      AddParameter("NotifyViewManager", !blocking);
    }
    public override bool IsBlocking() {
      return blocking;
    }
  }
}
