using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.Revit.UI;

using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.OneWindowInterfaces;
using MineLia;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using Rennetor.ComAddIn.AddIn.UserControls;
using RENNETOR.External.DesktopLauncher;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.UI
{
    /// <summary>
    /// The One Window in Revit: the desktop started through the launcher (002) with this class as its
    /// embedded desktop. Each desktop view goes into a dockable pane of its own; the progress view's
    /// pane also shows the desktop's title, status and progress. The desktop draws its own graphics,
    /// and its server reaches the document, units, selection and files through the add-in's bridge.
    /// </summary>
    internal class OneWindowHandler : IOneWindowHandler, ICadEmbeddedDesktop
    {
        private readonly ILauncher launcher = new Launcher();
        private readonly UIControlledApplication application;
        private readonly ILogger logger;
        private readonly Dictionary<string, Control> viewHosts = new Dictionary<string, Control>();
        private readonly Dictionary<string, DockablePaneId> panes = new Dictionary<string, DockablePaneId>();
        private readonly ProgressContainer progressContainer = new ProgressContainer();
        private readonly ToolStripStatusLabel title = new ToolStripStatusLabel(), status = new ToolStripStatusLabel();
        private readonly ToolStripProgressBar progress = new ToolStripProgressBar { Visible = false };

        public OneWindowHandler(UIControlledApplication application, IRevitApiProvider revitApiProvider, ILogger logger)
        {
            this.application = application;
            this.logger = logger;
            EmbeddedRevitControls = (IEmbeddedRevitControls)revitApiProvider.CreateDockablePanesRegistrator();
            progressContainer.Controls.Add(new StatusStrip { Items = { title, status, progress } });
        }

        public IEmbeddedRevitControls EmbeddedRevitControls { get; private set; }
        public ISynchronizeInvoke SynchronizationControl { get { return progressContainer; } }
        public bool HandleManagedEvents { get { return false; } }
        public IManagedRenderCommands ManagedCommandsHandler { get { return null; } }
        public Action ClosingAction { get; set; }
        public Action<string, bool> CloseDesktopViewAction { get; set; }
        public Action PostApplicationStartupAction { get; set; }
        public Action ModelInitialized { get; set; }

        /// <summary>The view's host, in a pane titled by the view id; the progress view's is the progress container.</summary>
        public void CreateDockablePane(string viewId)
        {
            viewHosts[viewId] = viewId == Views.Progress ? progressContainer.ViewHost : new Panel { Dock = DockStyle.Fill, Name = viewId };
            panes[viewId] = new DockablePaneId(Guid.NewGuid());
            EmbeddedRevitControls.RegisterDockablePane(panes[viewId].Guid.ToString(), viewId, viewId == Views.Progress ? progressContainer : viewHosts[viewId]);
        }

        /// <summary>
        /// The model builder's, the settings' and the progress panes, then the desktop's domain and
        /// its server (as a client of it), then the desktop itself; a desktop that does not start is logged.
        /// </summary>
        public void StartOneWindow()
        {
            try
            {
                progressContainer.CreateControl();
                foreach (string viewId in new[] { Views.ModelBuilder, Views.Settings, Views.Progress })
                    GetHostForView(viewId);
                launcher.SetCadEmbeddedDesktop(this);
                launcher.IntitializeMainWindow(new[] { "client" });
                launcher.StartIxteTia(new string[0]);
            }
            catch (Exception exception)
            {
                logger.LogException(exception);
            }
        }

        public Control GetHostForView(string viewID)
        {
            if (!viewHosts.ContainsKey(viewID))
                CreateDockablePane(viewID);
            return viewHosts[viewID];
        }

        public void SetTitle(string title)
        {
            this.title.Text = title;
        }

        public void SetTitle(string viewID, string title)
        {
            GetHostForView(viewID).Text = title;
        }

        public void SetIcon(string viewID, string icon)
        {
        }

        public void ShowView(string viewID)
        {
            if (panes.ContainsKey(viewID) && DockablePane.PaneExists(panes[viewID]))
                application.GetDockablePane(panes[viewID]).Show();
        }

        /// <summary>The desktop spans Revit's main window.</summary>
        public int GetWidth()
        {
            Win32.RECT window = RevitWindow();
            return window.right - window.left;
        }

        public int GetHeight()
        {
            Win32.RECT window = RevitWindow();
            return window.bottom - window.top;
        }

        public int[] GetDesktopLocation()
        {
            Win32.RECT window = RevitWindow();
            return new[] { window.left, window.top };
        }

        private static Win32.RECT RevitWindow()
        {
            Win32.RECT window;
            Win32.GetWindowRect(new ViewUtils().GetRevitWindowHandle(), out window);
            return window;
        }

        public void SetStatusBar(string statusbarText, string serverMemoryToolTip)
        {
            status.Text = statusbarText;
            status.ToolTipText = serverMemoryToolTip;
        }

        public void SetProgress(int work)
        {
            progress.Visible = true;
            progress.Value = work;
        }

        public void HideProgress(bool operationalCancelButton)
        {
            progress.Visible = false;
            progressContainer.OperationalCancelButton.Visible = operationalCancelButton;
        }

        public void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip)
        {
            progressContainer.SetCancel(visible, enabled, icon, cancelTooltip, progressTooltip);
        }

        public void SetBlockingClose(string viewId, bool blockingClose)
        {
        }

        public void ModelBuilderEnableChanged(bool oldValue, bool newValue)
        {
            if (!oldValue && newValue && ModelInitialized != null)
                ModelInitialized();
        }
    }
}
