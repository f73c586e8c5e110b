/*
 * Builds a non-blocking FORMEDITORCENTER main window command whose EditorCenter parameter is the
 * two-element array {x, y}.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class FormEditorCenterCommand : MainWindowCommand {

        public FormEditorCenterCommand(MainWindow mainWindow, int x, int y) : base(mainWindow, BridgeCommand.CommandType.FORMEDITORCENTER) {
            AddParameter("EditorCenter", new int[]{ x, y });
        }

        public override bool IsBlocking() {
            return false;
        }
    }
}
