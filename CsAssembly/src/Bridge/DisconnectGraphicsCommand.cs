using Rennetor.Command;
using Rennetor.Logging;

namespace IxteTia.Bridge {
  /// <summary> A command to the modem to disconnect the graphics backend.
  /// </summary>
  public class DisconnectGraphicsCommand : BridgeCommand {
    /// <summary>
    /// Needs no window and carries no parameters; creating it is logged.
    /// </summary>
    public DisconnectGraphicsCommand() : base(CommandType.DISCONNECTGRAPHICS) {
      Logger.Log("Create DisconnectGraphicsCommand in WPF Client");
    }
  }
}
