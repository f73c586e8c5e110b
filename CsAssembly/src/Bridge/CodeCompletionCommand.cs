/*
 * Builds a code-completion bridge command for a main window, carrying the source text, a position
 * in it and the word as named parameters.
 */
namespace IxteTia.Bridge
{
    using Rennetor.Command;
    using Rennetor.Communication;

    public class CodeCompletionCommand : MainWindowCommand
    {
        public CodeCompletionCommand(MainWindow mainWindow, string src, int pos, string word)
            : base(mainWindow, BridgeCommand.CommandType.CODECOMPLETION)
        {
            this.AddParameter("SourceCode", src);
            this.AddParameter("Position", pos);
            this.AddParameter("Word", word);
        }
    }
}
