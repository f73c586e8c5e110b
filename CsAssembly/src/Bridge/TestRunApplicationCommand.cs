/*
 * A TESTRUNAPPLICATION main window command with no parameters of its own; WillOpenNewDesktop
 * always returns true.
 */
using Rennetor.Command;
using IxteTia.Util;

namespace IxteTia.Bridge {

    public class TestRunApplicationCommand : MainWindowCommand {

        public override bool WillOpenNewDesktop {
            get { return true; }
        }

        public TestRunApplicationCommand(MainWindow mainWindow) : base(mainWindow, BridgeCommand.CommandType.TESTRUNAPPLICATION) {}
    }
}
