using System.Collections.Generic;
using Rennetor.Command;

namespace IxteTia.Bridge {
  // Used for opening a new desktop window in a split or pop out state
  public class NewSecondaryWindowCommand : MainWindowCommand {
    /// <summary>
    /// Tells the sender that this command leads to a new desktop window.
    /// </summary>
    public override bool WillOpenNewDesktop {
      get {
        return true;
      }
    }

    public NewSecondaryWindowCommand(MainWindow mainWindow, string windowType, List<string> openViews)
      : base(mainWindow, CommandType.NEWSECONDARYWINDOW) {
      AddParameter("WindowType", windowType);
      // When openViews is null, OpenViews is left out entirely rather than sent as an empty array.
      if (openViews != null) {
        AddParameter("OpenViews", openViews.ToArray());
      }
    }
  }
}
