/*
 * A main window command sent with no parameters, with a Method parameter, or with a command type
 * chosen by the caller.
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


    public class XDataCommand : MainWindowCommand
    {
        public XDataCommand(MainWindow mainWindow) : base(mainWindow, BridgeCommand.CommandType.XDATA)
        {
        }

        /// <summary>
        /// Adds only the Method parameter to the XDATA command.
        /// </summary>
        public XDataCommand(MainWindow mainWindow, string method) : base(mainWindow, BridgeCommand.CommandType.XDATA)
        {
            AddParameter("Method", method);
        }

        /// <summary>
        /// Lets a caller use this class with a command type other than XDATA, still with no
        /// parameters.
        /// </summary>
        public XDataCommand(MainWindow mainWindow, CommandType type) : base(mainWindow, type)
        {
        }
    }
}
