using Rennetor.Command;

namespace IxteTia.Bridge {
  /// <summary>
  /// Command to sign to the modem that the window has been resized.
  /// </summary>
  public class WindowSizeCommand : MainWindowCommand {
    public WindowSizeCommand(MainWindow mainWindow, int width, int height)
      : base(mainWindow, CommandType.WINDOWSIZE) {
      // The values are sent as given, with no clamping of the width and height.
      AddParameter("Width", width);
      AddParameter("Height", height);
    }
  }
}
