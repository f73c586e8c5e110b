/*
 * A DESKTOP main window command with no parameters beyond its DesktopTag.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class DesktopCommand : MainWindowCommand {
        public DesktopCommand(MainWindow mainWindow) : base(mainWindow, BridgeCommand.CommandType.DESKTOP) {}
        
    }
}
