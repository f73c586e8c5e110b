/*
 * Builds a CODETOOLTIP main window command carrying SourceCode and an integer Position; IsBlocking
 * reports false.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class CodeTooltipCommand : MainWindowCommand {
        
        public CodeTooltipCommand(MainWindow mainWindow, string src, int pos) : base(mainWindow, BridgeCommand.CommandType.CODETOOLTIP) {            
            AddParameter("SourceCode", src);
            AddParameter("Position", pos);
        }

        public override bool IsBlocking() {
            return false;
        }
    }
}
