/*
 * A CONNECTFINALIZED main window command with no parameters beyond its DesktopTag.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {

    public class ConnectFinalizedCommand : MainWindowCommand {

        public ConnectFinalizedCommand(MainWindow mainWindow) : base(mainWindow, BridgeCommand.CommandType.CONNECTFINALIZED) {}
    }
}
