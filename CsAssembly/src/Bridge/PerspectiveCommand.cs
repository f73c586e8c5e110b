using Rennetor.Command;

namespace IxteTia.Bridge {
  /// <summary>Command sent when a perspective is changed.
  /// Order of operations is important here, to lock this in when entering a Perspective. The receiver has to assume that the Perspective was properly
  /// cleared before this is transmitted.
  /// </summary>
  class PerspectiveCommand : MainWindowCommand {
    public PerspectiveCommand(MainWindow mainWindow, string perspective, string lastPerspective)
      : base(mainWindow, CommandType.PERSPECTIVE) {
      // LastPerspective is sent as given, so it may be null.
      AddParameter("Perspective", perspective);
      AddParameter("LastPerspective", lastPerspective);
    }
  }
}
