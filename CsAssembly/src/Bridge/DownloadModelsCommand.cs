/*
 * Asks the server to download the models with the given IDs for a main window.
 */
namespace IxteTia.Bridge 
{
    using Rennetor.Command;

    public class DownloadModelsCommand : MainWindowCommand
    {
        public DownloadModelsCommand(MainWindow mainWindow, string[] ids) 
            : base(mainWindow, BridgeCommand.CommandType.DOWNLOADMODELS)
        {
            // Read when the command is built, so a view shown afterwards is not the one sent.
            AddParameter("ViewTag", mainWindow.ViewManager.LatestShownViewTag);
            AddParameter("ModelIDs", ids);
        }

        public override bool IsBlocking()
        {
            return true;
        }
    }
}
