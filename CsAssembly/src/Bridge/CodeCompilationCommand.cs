using Rennetor.Command;

namespace IxteTia.Bridge {
    public class CodeCompilationCommand : MainWindowCommand {
        
        /// <summary>
        /// Sent without blocking so compiling does not freeze the editor.
        /// </summary>
        public CodeCompilationCommand(MainWindow mainWindow, string viewTag, string src) : base(mainWindow, BridgeCommand.CommandType.CODECOMPILATION) {
            AddParameter("ViewTag", viewTag);
            AddParameter("SourceCode", src);
        }

        public override bool IsBlocking() {
            return false;
        }
    }
}
