/*
 * Builds a METHODEDITORUNDOCHANGE main window command for a view, carrying its ViewTag plus the
 * CanUndo and CanRedo flags.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class MethodEditorUndoStackCommand : MainWindowCommand {
        
        public MethodEditorUndoStackCommand(MainWindow mainWindow, string viewTag, bool canUndo, bool canRedo) : base(mainWindow, BridgeCommand.CommandType.METHODEDITORUNDOCHANGE) {
            AddParameter("ViewTag", viewTag);                        
            AddParameter("CanUndo", canUndo);
            AddParameter("CanRedo", canRedo);
        }
    }
}
