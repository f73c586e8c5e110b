/*
 * Builds a METHODPARAMINFO main window command carrying a Name and an IsCallChain flag.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class MethodParamInfoCommand : MainWindowCommand {

        public MethodParamInfoCommand(MainWindow mainWindow, string name, bool isCallChain) : base(mainWindow, BridgeCommand.CommandType.METHODPARAMINFO) {
            AddParameter("Name", name);
            AddParameter("IsCallChain", isCallChain);
        }
    }
}
