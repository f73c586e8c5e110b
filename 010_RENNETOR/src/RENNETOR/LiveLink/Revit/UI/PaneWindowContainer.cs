using System;
using System.Windows;

using RENNETOR.LiveLink.Revit.Interfaces;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace RENNETOR.LiveLink.Revit.UI
{
    class PaneWindowContainer : IDockablePaneProvider
    {
        private FrameworkElement frameworkElement;
        private UIControlledApplication uiControlledApplication;
        private DockablePaneId dockablePaneId;

        public PaneWindowContainer(UIControlledApplication uiControlledApplication, FrameworkElement containerFrameworkElement, DockablePaneId dockablePaneId)
        {
            this.uiControlledApplication = uiControlledApplication;
            this.dockablePaneId = dockablePaneId;
            frameworkElement = containerFrameworkElement;
        }

        /// <summary>
        /// Revit calls this when it sets up the registered pane. The pane opens tabbed behind the
        /// Project Browser.
        /// </summary>
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            try
            {
                data.FrameworkElement = frameworkElement;		        
		        data.InitialState = new DockablePaneState();
                data.InitialState.DockPosition = DockPosition.Tabbed;
                data.InitialState.TabBehind = DockablePanes.BuiltInDockablePanes.ProjectBrowser;

                // From then on, every view activation shows the pane again. A handler is added
                // each time this method runs.
                uiControlledApplication.ViewActivated += new EventHandler<ViewActivatedEventArgs>(uiControlledApplication_ViewActivated);
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void uiControlledApplication_ViewActivated(object sender, ViewActivatedEventArgs e)
        {
            // Errors are shown to the user and not passed back to Revit's event dispatch.
            try
            {
                uiControlledApplication.GetDockablePane(dockablePaneId).Show();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
