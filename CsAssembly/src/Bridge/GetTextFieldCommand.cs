/*
 * Builds a GETTEXTFIELD command carrying a widget tag and its view tag.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
  public class GetTextFieldCommand : MainWindowCommand {
    public GetTextFieldCommand(MainWindow mainWindow, string tag, string viewTag) : base(mainWindow, CommandType.GETTEXTFIELD) {
      AddParameter("Tag", tag);
      AddParameter("View", viewTag);
    }
  }
}
