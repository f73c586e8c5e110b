/*
 * Exposes the embedded controls, creates a dockable pane per view id, and starts one-window mode.
 */
using System.Windows.Forms;

namespace LiveLinkForRevitUtils.OneWindowInterfaces
{
    public interface IOneWindowHandler
    {
        IEmbeddedRevitControls EmbeddedRevitControls { get; }

        void CreateDockablePane(string viewId);

        void StartOneWindow();
    }
}
