/*
 * Builds a KEYBOARDACCELERATOR command with no parameters of its own; the caller decides whether
 * IsBlocking returns true.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
  public class KeyboardAcceleratorCommand : MainWindowCommand {
    private bool isBlocking;
    public KeyboardAcceleratorCommand(MainWindow mainWindow, bool isBlocking)
      : base(mainWindow, CommandType.KEYBOARDACCELERATOR) {
      this.isBlocking = isBlocking;
    }

    public override bool IsBlocking() {
      return isBlocking;
    }
  }
}
