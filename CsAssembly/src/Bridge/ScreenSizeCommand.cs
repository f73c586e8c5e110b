/*
 * Builds a non-blocking SCREENSIZE main window command whose ScreenSize parameter is the
 * two-element array {width, height}.
 */
using Rennetor.Command;
using IxteTia.Util;

namespace IxteTia.Bridge {
    public class ScreenSizeCommand : MainWindowCommand {
        public ScreenSizeCommand(MainWindow mainWindow, int width, int height) : base(mainWindow, BridgeCommand.CommandType.SCREENSIZE) {
            AddParameter("ScreenSize", new int[]{ width, height });
        }

        public override bool IsBlocking() {
            return false;
        }
    }
}
