/*
 * Exposed to page script as window.external, which is why it is COM-visible. DownloadCallback runs
 * a DownloadModelsCommand on the given main window.
 */
using System;
using System.Runtime.InteropServices;
using IxteTia.Bridge;
using System.Security.Permissions;

namespace IxteTia.Util
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class DownloadModelsBrowserFunction
    {
        MainWindow mainWindow;
        public DownloadModelsBrowserFunction(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
        }

        public void DownloadCallback(string modelIds)
        {
            // Splits on commas, so "a,b" yields two IDs and an empty string yields one empty ID.
            mainWindow.CommandManager.Run(new DownloadModelsCommand(mainWindow, modelIds.Split(',')));
        }
    }
}
