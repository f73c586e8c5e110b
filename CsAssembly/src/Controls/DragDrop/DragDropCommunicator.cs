using Rennetor.Command;
using Rennetor.NData;

namespace IxteTia.Controls.DragDrop
{
    /// <summary>
    /// Sends the drag-and-drop commands: Get waits for the server's answer and gives its data,
    /// Set only sends.
    /// </summary>
    public static class DragDropCommunicator
    {
        public static NModelData Get(BridgeCommand command)
        {
            CommandAnswer answer = App.DesktopApplication.CommandManager.RunAndWait(command);
            return answer.DragDropData.Data;
        }

        public static void Set(BridgeCommand command)
        {
            App.DesktopApplication.CommandManager.Run(command);
        }
    }
}
