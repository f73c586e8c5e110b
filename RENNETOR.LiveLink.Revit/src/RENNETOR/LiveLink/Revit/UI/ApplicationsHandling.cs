using Autodesk.Revit.UI;
using Rennetor.LiveLink.ApplicationsLaunching;
using System;
using System.Windows.Controls;

namespace RENNETOR.LiveLink.Revit.UI
{
    /// <summary>
    /// Class used to show and hide the Rennetor server view dockable pane.
    /// </summary>
    public class ApplicationsHandling : IDockablePaneProvider
    {
        private System.Windows.Controls.Page _page;
        private ApplicationsUtil _applicationsUtil = new ApplicationsUtil(null);
        private bool FirstTimeShown = true;

        /// <summary>
        /// An unique GUID of the window
        /// </summary>
        private Guid guid = new Guid("061CA875-C8A7-4E67-88D0-7BCA7B077215");

        /// <summary>
        /// Shows the dockable pane, creating its content first if it is still empty.
        /// </summary>
        /// <param name="uiApplication"></param>
        internal void ShowRennetorServerView(UIApplication uiApplication)
        {
            // _page only exists after Revit has called SetupDockablePane. The content is built
            // once, on the first show. If no view can be created, the pane is not shown at all.
            if (_page != null && _page.Content == null)
            {
                System.Windows.Controls.UserControl view = _applicationsUtil.ConnectToServerBrowserEmbedded(true);
                if (view == null ) { return; }
                _page.Content = view;
            }

            // get the dockable pane by its guid and make it visible
            DockablePaneId guiDPId = new DockablePaneId(guid);
            // A pane that is not registered or does not exist is skipped silently, and so is an
            // ArgumentException from showing it.
            if (DockablePane.PaneIsRegistered(guiDPId) && DockablePane.PaneExists(guiDPId))
            {
                try
                {
                    var dockablePane = uiApplication.GetDockablePane(guiDPId);
                    dockablePane.Show();
                    FirstTimeShown = false;
                }
                catch (Autodesk.Revit.Exceptions.ArgumentException)
                {
                    // Failed to show the pane
                }
            }
        }

        /// <summary>
        /// Register the dockable pane so it can be displayed.
        /// </summary>
        /// <param name="application"></param>
        internal void RegisterRennetorServerView(UIControlledApplication application)
        {
            // The same fixed GUID identifies the pane when it is registered and when it is shown,
            // so it must not differ between the two. An id that is already registered is not
            // registered again.
            DockablePaneId guiDuiId = new DockablePaneId(guid);
            if (DockablePane.PaneIsRegistered(guiDuiId))
                return;

            application.RegisterDockablePane(guiDuiId,
                                                _applicationsUtil.GetApplicationsLibraryTitle(),
                                                this);
        }


        /// <summary>
        /// A call back function to create the content of DockablePane in the Revit sidebar.
        /// </summary>
        /// <param name="data"></param>
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            // Specifies associated WPF user interface
            _page = new Page();
            data.FrameworkElement = _page;

            // The pane stays hidden until it is shown explicitly
            data.VisibleByDefault = false;
        }
    }
}
