using Rennetor.Command;

namespace IxteTia.Bridge {
  /// <summary>
  /// Command that notifies the server about a player animation.
  /// </summary>
  public class XPlayerCommand : MainWindowCommand {
    /// <summary>
    /// Init separates the start of the animation from its later steps.
    /// </summary>
    public XPlayerCommand(MainWindow mainWindow, bool isInit) : base(mainWindow, CommandType.XPLAYER) {
      AddParameter("Init", isInit);
    }
  }
}
