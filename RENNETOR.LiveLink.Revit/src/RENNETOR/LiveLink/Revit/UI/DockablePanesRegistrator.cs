using System;

using RENNETOR.LiveLink.Revit.Interfaces;

using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

using LiveLinkForRevitUtils.OneWindowInterfaces;

namespace RENNETOR.LiveLink.Revit.UI
{
    class DockablePanesRegistrator : IDockablePanesRegistrator, IEmbeddedRevitControls
    {
        private UIControlledApplication uiControlledApplication;
 
        public DockablePanesRegistrator(UIControlledApplication uiControlledApplication)
        {
            this.uiControlledApplication = uiControlledApplication;
        }

        /// <summary>
        /// The id must be GUID text; other text makes the Guid constructor throw. The error is
        /// shown in a message box and the pane is not registered. The content is handed on as it
        /// is: the pane takes it when Revit sets the pane up, so that registering needs no WPF.
        /// </summary>
        public void RegisterDockablePane(string id, string title, object frameworkElement)
        {
            try
            {
                DockablePaneId dockablePaneId = new DockablePaneId(new Guid(id));
                PaneWindowContainer paneWindowContainer = new PaneWindowContainer(uiControlledApplication, frameworkElement, dockablePaneId);
                uiControlledApplication.RegisterDockablePane(dockablePaneId, title, paneWindowContainer);
            }
            catch(Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }
    }
}
