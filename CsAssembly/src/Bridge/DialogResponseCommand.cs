/*
 * Sends a dialog's response type and response text to the server as a main window command.
 */
namespace IxteTia.Bridge
{
    using Rennetor.Command;

    public class DialogResponseCommand : MainWindowCommand
    {
        public DialogResponseCommand(MainWindow mainWindow, string responseType, string response) 
            : base(mainWindow, BridgeCommand.CommandType.DIALOGRESPONSE)
        {
            AddParameter("ResponseType", responseType);
            AddParameter("Response", response);
        }

        /// <summary>
        /// Returns false, so this command is not treated as blocking.
        /// </summary>
        public override bool IsBlocking()
        {
            return false;
        }
    }
}
