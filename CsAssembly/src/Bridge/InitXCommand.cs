/*
 * Builds the initialization command for a main window, sending a reset flag, a step number and one
 * system property.
 */
namespace IxteTia.Bridge
{
    using System.Windows;

    using RallaVik;
    using Rennetor.Command;
    using IxteTia.XFiles;

    using Xceed.Wpf.AvalonDock.Layout;
    using Xceed.Wpf.AvalonDock.Controls;

    using IxteTia.Controls;
    using Xceed.Wpf.AvalonDock;
    using System.Windows.Interop;
    using System.Windows.Controls.Primitives;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;


    public class InitXCommand : MainWindowCommand
    {
        public InitXCommand(MainWindow mainWindow, bool reset, int step) : base(mainWindow, BridgeCommand.CommandType.INITX)
        {
            // Sent as a two-item array, name first and value second; the value is read from the
            // system properties when the command is built.
            AddParameter("SystemProperties", new string[]{"cs.path", SystemUtil.GetProperty("cs.path") });
            AddParameter("Reset", reset);
            AddParameter("Step", step);
        }
    }
}
