/*
 * Sends the view, section and menu tags that name a section menu to refresh.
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

public class XRefreshSectionMenuCommand : MainWindowCommand
    {
        /// <summary>
        /// All three tags are passed through as given; none is left out when null, unlike the
        /// optional values in other commands.
        /// </summary>
        public XRefreshSectionMenuCommand(MainWindow mainWindow, string viewTag, string sectionTag, string menuTag) : base(mainWindow, BridgeCommand.CommandType.XREFRESHSECTIONMENU)
        {
            AddParameter("ViewTag", viewTag);
            AddParameter("SectionTag", sectionTag);
            AddParameter("MenuTag", menuTag);
        }
    }
}
