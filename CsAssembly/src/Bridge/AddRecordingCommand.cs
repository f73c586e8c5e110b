/*
 * Builds an ADDRECORDING main window command: the XCommand enum name, an optional ViewTag, an
 * Identifier, then any extra name and value parameters.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class AddRecordingCommand : MainWindowCommand {
        public enum XCommand { setToolbarContext = 0 }
        
        public AddRecordingCommand(MainWindow mainWindow, XCommand xCommand, string viewTag, string identifier, string[] parameterValuePairs) : base(mainWindow, BridgeCommand.CommandType.ADDRECORDING) {
            AddParameter("XCommand", xCommand.ToString());
            if (viewTag != null)
                AddParameter("ViewTag", viewTag);
            AddParameter("Identifier", identifier);            
            // The array alternates name then value, so {"a","1","b","2"} adds a=1 and b=2.
            if (parameterValuePairs != null)
                for (int i = 0; i < parameterValuePairs.Length; i += 2)
                    AddParameter(parameterValuePairs[i], parameterValuePairs[i + 1]);
        }
    }
}
