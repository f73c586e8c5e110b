/*
 * Builds a METHODEDITOROPEN main window command carrying an EntityPath and a Line, the line passed
 * as a string.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class MethodEditorOpenCommand : MainWindowCommand {
        
        public MethodEditorOpenCommand(MainWindow mainWindow, string entityPath, string line) : base(mainWindow, BridgeCommand.CommandType.METHODEDITOROPEN) {
            AddParameter("EntityPath", entityPath);                        
            AddParameter("Line", line);
        }
    }
}
