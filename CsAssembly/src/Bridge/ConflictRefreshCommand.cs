/*
 * A CONFLICTREFRESH main window command with no parameters beyond its DesktopTag.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {

    public class ConflictRefreshCommand : MainWindowCommand {
        public ConflictRefreshCommand(MainWindow mainWindow) : base(mainWindow, BridgeCommand.CommandType.CONFLICTREFRESH) {}
    }
}
