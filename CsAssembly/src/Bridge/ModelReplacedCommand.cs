/*
 * A MODELREPLACED main window command with no parameters beyond DesktopTag.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {

    class ModelReplacedCommand : MainWindowCommand {
        public ModelReplacedCommand(MainWindow mainWindow) : base(mainWindow, BridgeCommand.CommandType.MODELREPLACED) {
        }
    }
}
