using Rennetor.Command;

namespace IxteTia.Bridge {
  /// <summary> A command to the modem that the widget ender or left focus.
  /// </summary>
  public class WidgetFocusCommand : MainWindowCommand {
    public WidgetFocusCommand(MainWindow mainWindow, string tag, string viewTag, bool focusGained)
      : base(mainWindow, CommandType.WIDGETFOCUS) {
      // The widget tag is paired with its view tag to identify it.
      AddParameter("Tag", tag);
      AddParameter("View", viewTag);
      AddParameter("FocusGained", focusGained);
    }
  }
}
