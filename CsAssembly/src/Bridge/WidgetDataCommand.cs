using System.Collections.Generic;
using System.Linq;
using Rennetor.Command;

namespace IxteTia.Bridge {
  /// <summary>Sends back the size and position of a broken out widget to the server.
  /// </summary>
  public class WidgetDataCommand : MainWindowCommand {

    /// <summary> Creates an instance of the WidgetDataCommand as a XDoc command and sends size and position
    /// of one broken out widget to the server.
    /// </summary>
    /// <param name="mainWindow">The MainWindow instance.</param>
    /// <param name="tags">Contains the tag of the broken out widget.</param>
    /// <param name="left">Contains the left property of the broken out widget.</param>
    /// <param name="top">Contains the top property of the broken out widget.</param>
    /// <param name="width">Contains the width property of the broken out widget.</param>
    /// <param name="height">Contains the height property of the broken out widget.</param>
    /// <param name="error">Contains error message if any.</param>
    public WidgetDataCommand(MainWindow mainWindow, List<string> tags,
      List<int> left, List<int> top, List<int> width, List<int> height,
       string error) : base(mainWindow, CommandType.WIDGETDATA) {
      // Error is optional, but the lists are always sent and must not be null. All four lists
      // should match tags by index.
      if (error != null)
        AddParameter("Error", error);
      AddParameter("Tags", tags.ToArray());
      AddParameter("Left", left.ToArray());
      AddParameter("Top", top.ToArray());
      AddParameter("Width", width.ToArray());
      AddParameter("Height", height.ToArray());
    }
    /// <summary>
    /// Creates an instance of the WidgetDataCommand as a XDoc command and sends a list of tags
    /// for broken out Method Editor instances.
    /// </summary>
    /// <param name="mainWindow">The MainWindow instance.</param>
    /// <param name="openEditors">Contains the tag for the broken out Method Editor instaces.</param>
    /// <param name="error">Contains error message if any.</param>
    public WidgetDataCommand(MainWindow mainWindow, IEnumerable<string> openEditors,
      string error) : base(mainWindow, CommandType.WIDGETDATA) {
      if (error != null)
        AddParameter("Error", error);
      // Null openEditors omits the parameter. Non-blocking, like the overload above.
      if (openEditors != null)
        AddParameter("OpenEditors", openEditors.ToArray());
    }
    /// <summary>
    /// Neither overload waits for a server reply.
    /// </summary>
    public override bool IsBlocking() {
      return false;
    }
  }
}
