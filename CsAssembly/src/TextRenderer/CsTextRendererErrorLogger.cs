/*
 * Sends a renderer error to the topmost main window by running an AppendLogCommand through that
 * window's command manager.
 */
using IxteTia.TextRenderer;
using IxteTia.Bridge;

namespace IxteTia.TextRenderer
{
    class CsTextRendererErrorLogger
    {
        public static void Log(CsTextRendererErrorInfo errorInfo)
        {
            MainWindow mainWindow = App.DesktopApplication.WindowManager.GetTopMostWindow();
            mainWindow.CommandManager.Run(new AppendLogCommand(mainWindow, errorInfo));
        }
    }
}
