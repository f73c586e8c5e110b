/*
 * Sends the view, widget and menu tags that name a widget menu to refresh.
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

public class XRefreshWidgetMenuCommand : MainWindowCommand
    {
        /// <summary>
        /// All three tags are passed through as given; none is left out when null, unlike the
        /// optional values in other commands.
        /// </summary>
        public XRefreshWidgetMenuCommand(MainWindow mainWindow, string viewTag, string widgetTag, string menuTag) : base(mainWindow, BridgeCommand.CommandType.XREFRESHWIDGETMENU)
        {
            AddParameter("ViewTag", viewTag);
            AddParameter("WidgetTag", widgetTag);
            AddParameter("MenuTag", menuTag);
        }
    }
}
