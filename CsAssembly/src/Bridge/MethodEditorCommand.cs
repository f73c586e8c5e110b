using Rennetor.Command;
using System.Linq;

namespace IxteTia.Bridge {
  /// <summary>Notifies the method editor document instance on the 
  /// server to update.
  /// </summary>
  public class MethodEditorCommand : MainWindowClipBoardCommand {
    /// <summary>
    /// Defaults to blocking unless the constructor is told otherwise.
    /// </summary>
    private bool isBlocking = true;
    /// <summary>
    /// The cosntructor.
    /// </summary>
    /// <param name="mainWindow">The main application.</param>
    /// <param name="viewTag">The tag of the method editor</param>
    /// <param name="isBlocking">True if the command should wait for return</param>
    /// <param name="focus">If true calls the setFocusC method. If false does nothing.</param>
    /// <param name="code">If not null calls the setCodeC</param>
    /// <param name="selection">If not null calls setSelectionC using the items in the tuple</param>
    /// <param name="displayInterval">If not null calls setDisplayIntvervC using the items of the tuple</param>
    /// <param name="breakpoints">If not null calls setBreakpointsC with the value of this parameter.</param>
    public MethodEditorCommand(MainWindow mainWindow, string viewTag, bool? focus = null,
      string code = null, System.Tuple<int, int> selection = null, System.Tuple<int, int> displayInterval = null,
      int[] breakpoints = null, bool isBlocking = true, System.Collections.Generic.IEnumerable<System.Tuple<int, int>> foldedRanges = null)
      : base(mainWindow, CommandType.METHODEDITOR) {
      this.isBlocking = isBlocking;
      AddParameter("ViewTag", viewTag);
      // Clipboard text is attached only to blocking calls.
      if (isBlocking) AddClipBoardText();
      if (focus.HasValue) AddParameter("Focus", focus.Value);
      if (code != null) AddParameter("SourceCode", code);
      if (selection != null) {
        AddParameter("SelectionStart", selection.Item1);
        AddParameter("SelectionEnd", selection.Item2);
      }
      if (displayInterval != null) {
        AddParameter("DisplayIntervalStart", displayInterval.Item1);
        AddParameter("DisplayIntervalEnd", displayInterval.Item2);
      }
      if (breakpoints != null) AddParameter("Breakpoints", breakpoints);
      // Each folded range is flattened into a two-element array holding Item1 and Item2.
      if (foldedRanges != null) AddParameter("FoldedRanges", foldedRanges.Select(t => new int[] { t.Item1, t.Item2 }).ToArray());
    }

    /// <summary>
    /// Skipped once the window has been disposed.
    /// </summary>
    public override bool IgnoreAfterDispose() {
      return true;
    }
    public override bool IsBlocking() {
      return isBlocking;
    }
  }
}
