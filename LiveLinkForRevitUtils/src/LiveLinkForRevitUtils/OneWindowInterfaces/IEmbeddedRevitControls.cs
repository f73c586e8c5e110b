/*
 * Registers a dockable pane by id and title with an untyped element.
 */
using System.Windows;

namespace LiveLinkForRevitUtils.OneWindowInterfaces
{
    public interface IEmbeddedRevitControls
    {
        void RegisterDockablePane(string id, string title, object frameworkElement);
    }
}
