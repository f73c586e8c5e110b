/*
 * Builds the GETCONTEXTHELP request for a main window. The GUI context goes out upper-cased, so a
 * value named Foo is sent as "FOO". DocMarker and RefreshOnly are always sent. FocusChanged is
 * sent only when true, and SynchWithHelpInThisWindow only when non-null.
 */
using System;
using IxteTia.Help;

namespace IxteTia.Bridge {
    public class GetContextHelpCommand : MainWindowCommand {
        #region Constructors

        public GetContextHelpCommand(MainWindow mainWindow, GUIContext guiContext, string docMarker, bool refreshOnly,
                                     bool focusChanged, string synchWithHelpInThisWindow)
            : base(mainWindow, CommandType.GETCONTEXTHELP) {
            AddParameter("GUIContext", guiContext.ToString().ToUpperInvariant());
            AddParameter("DocMarker", docMarker);
            AddParameter("RefreshOnly", refreshOnly);
            if (focusChanged) {
                AddParameter("FocusChanged", true);
            }
            if (synchWithHelpInThisWindow != null) {
                AddParameter("SynchWithHelpInThisWindow", synchWithHelpInThisWindow);
            }
        }

        #endregion
    }
}
