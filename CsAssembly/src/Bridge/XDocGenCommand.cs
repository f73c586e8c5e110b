using Rennetor.Command;

namespace IxteTia.Bridge {
  /// <summary>
  /// Created when the wizard can't resolve info needed to proceed to doc generation.
  /// Will launch the moddocgen.
  /// </summary>
  public class XDocGenCommand : MainWindowCommand {
    public XDocGenCommand(MainWindow mainWindow) : base(mainWindow, CommandType.XDOCGEN) {
      // SkipDoc is sent only when it is set; when it is absent the flag counts as false.
      if (mainWindow.SkipDoc) AddParameter("SkipDoc", true);
    }
    public XDocGenCommand(MainWindow mainWindow, string method) : base(mainWindow, CommandType.XDOCGEN) {
      AddParameter("Method", method);
      if (mainWindow.SkipDoc) AddParameter("SkipDoc", true);
    }
    /// <summary>
    /// Constructor of widget data command.
    /// </summary>
    /// <param name="mainWindow">The MainWindow instance.</param>
    /// <param name="method">The method "WidgetData"</param>
    /// <param name="inDialog">True if the widget is in a dialog, false if in a separate perspective.</param>
    public XDocGenCommand(MainWindow mainWindow, string method, bool inDialog) : base(mainWindow, CommandType.XDOCGEN) {
      AddParameter("Method", method);
      // InDialog is sent only when true; when it is absent the widget is in a separate
      // perspective.
      if (inDialog) AddParameter("InDialog", true);
      if (mainWindow.SkipDoc) AddParameter("SkipDoc", true);
    }
  }
}
