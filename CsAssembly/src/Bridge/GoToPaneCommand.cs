/*
 * Asks the server to show the given pane number of the view with the given tag, for a main window.
 */
namespace IxteTia.Bridge
{
    using Rennetor.Command;

    internal class GoToPaneCommand : MainWindowCommand
    {
        public GoToPaneCommand(MainWindow mainWindow, string viewTag, int pane) : base(mainWindow, BridgeCommand.CommandType.GOTOPANE)
        {
            AddParameter("ViewTag", viewTag);
            AddParameter("Pane", pane);
        }
    }
}
