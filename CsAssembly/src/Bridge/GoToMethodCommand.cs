/*
 * Builds a GOTOMETHOD main window command carrying SourceCode and an integer Position.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class GoToMethodCommand : MainWindowCommand {

        public GoToMethodCommand(MainWindow mainWindow, string src, int pos) : base(mainWindow, BridgeCommand.CommandType.GOTOMETHOD) {
            AddParameter("SourceCode", src);
            AddParameter("Position", pos);
        }
    }    

}
