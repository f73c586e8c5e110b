using System;
using System.Windows;

using RENNETOR.LiveLink.Revit.Interfaces;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace RENNETOR.LiveLink.Revit.UI
{
    class PaneWindowContainer : IDockablePaneProvider
    {
        private object frameworkElement;
        private UIControlledApplication uiControlledApplication;
        private DockablePaneId dockablePaneId;

        public PaneWindowContainer(UIControlledApplication uiControlledApplication, object containerFrameworkElement, DockablePaneId dockablePaneId)
        {
            this.uiControlledApplication = uiControlledApplication;
            this.dockablePaneId = dockablePaneId;
            frameworkElement = containerFrameworkElement;
        }

        /// <summary>
        /// Revit calls this when it sets up the registered pane. The pane opens tabbed behind the
        /// Project Browser. A Windows Forms control (a view host of the One Window) is shown in a
        /// host of its own; other content that is not a FrameworkElement gives the pane none.
        /// </summary>
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            try
            {
                data.FrameworkElement = frameworkElement is System.Windows.Forms.Control control
                    ? new System.Windows.Forms.Integration.WindowsFormsHost { Child = control }
                    : frameworkElement as FrameworkElement;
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
