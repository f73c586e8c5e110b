/*
 * A main window command that carries no parameters beyond its command type.
 */
namespace IxteTia.Bridge
{
    using Rennetor.Command;

    public class LeaveFullWindowModeCommand : MainWindowCommand
    {
        public LeaveFullWindowModeCommand(MainWindow mainWindow) : base(mainWindow, BridgeCommand.CommandType.LEAVEFULLWINDOWMODE)
        {
        }
    }
}
