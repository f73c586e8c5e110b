using Rennetor.Command;

namespace IxteTia.Bridge {
    
    // Initiates an add-in operation in the client (from the desktop GUI)
    public class CadAddinCommand : MainWindowCommand {
        /// <summary>
        /// The command is sent as blocking, and the back end replies with a
        /// CadAddinResponseCommand.
        /// </summary>
        public CadAddinCommand(MainWindow mainWindow, string command) : base(mainWindow, BridgeCommand.CommandType.CADADDIN) {
            AddParameter("Command", command);
            // This is handled as a blocking command, so the returned response is of type CadAddinResponseCommand
        }
    }

    class CadAddinResponseCommand : MainWindowCommand {
        /// <summary>
        /// The reply to an add-in command; it must not block, or the exchange would wait on itself.
        /// </summary>
        public CadAddinResponseCommand(MainWindow mainWindow) : base(mainWindow, BridgeCommand.CommandType.CADADDINRESPONSE) {
        }

        public override bool IsBlocking() {
            return false;
        }
    }
}
