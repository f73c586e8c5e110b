/*
 * Hosts the CAD application's desktop views inside a host desktop instead of in a visible main
 * window of its own. It implements the CadMainWindowView contract using a hidden owner window and
 * a HostDesktopCommunicator. Views are found or created by string ID in GetView and
 * MakeDesktopView and kept in one dictionary, which the show, activate, close and query methods
 * all read. IDs starting with "window" become popup windows; other views are shown through the
 * host. A separate full-window tool window is created in the constructor, sized from host bounds
 * in EnterFullWindowMode, and hidden rather than closed until CloseDesktop runs.
 */
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using RallaVik;
using MineLia;
using MineLia.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace MainWindowInitializer
{
    public class CadMainWindow : CadMainWindowView, IPerspectiveDefinitionContainer
    {
        /// <summary>
        /// Value last passed to SetPerspective; GetPerspective reports fullwindow instead while the
        /// full-window view is visible.
        /// </summary>
        public PerspectiveUtil.PerspectiveType? Perspective { get; private set; }
        public Dictionary<MineLia.Controls.PerspectiveUtil.PerspectiveType, PerspectiveDefinition> PerspectiveDefinition { get; private set; }
        public HostDesktopCommunicator HostDesktopCommunicator { get; private set; }

        /// <summary>
        /// Hidden owner window; it supplies the dispatcher returned by GetDispatcher and owns the
        /// full-window view and the popup views.
        /// </summary>
        private Window m_window = new Window { WindowState = WindowState.Minimized, Visibility = System.Windows.Visibility.Collapsed, Topmost = true};
        private Window m_fullWindowView;
        private Grid m_fullWindowGrid;
        /// <summary>
        /// Set by GetView to the most recent cached or newly created container; the special model
        /// wizard and material manager views do not update it.
        /// </summary>
        private IDesktopView m_currentDesktopView = null;

        bool m_testRunnerCreated = false;

        private CadDesktopView m_modelWizard;
        private CadDesktopView m_materialManager;
        /// <summary>
        /// Views keyed by view ID; popups created by MakeDesktopView are added here too, so every
        /// show, activate and close method looks views up in this map.
        /// </summary>
        private Dictionary<string, CadDesktopView> m_gridContainers = new Dictionary<string, CadDesktopView>();
        private SpecialDialogHandling m_specialDialogHandling;

        private CadStatusBar m_cadStatusBar;

        private CadCallback m_callback;

        /// <summary>
        /// Set by CloseDesktop so that GetStatusBar stops handing out a status bar during shutdown.
        /// </summary>
        bool Closing = false;
        bool isClosed = false;

        public CadMainWindow(CadCallback callback, HostDesktopCommunicator hostDesktopCommunicator) : base(callback)
        {
            PerspectiveDefinition = new Dictionary<MineLia.Controls.PerspectiveUtil.PerspectiveType, PerspectiveDefinition>();
            m_callback = callback;
            HostDesktopCommunicator = hostDesktopCommunicator;

            // Show is needed to create the window, and it also makes the window visible, which is
            // why Visibility is collapsed again right after.
            m_window.Show(); // We need a hidden main window to have dispatcher for whole GUI
            m_window.Visibility = System.Windows.Visibility.Collapsed;

            m_window.Closing += OwnerWindow_Closing;
            m_window.Closed += OwnerWindow_Closed;

            // The full-window view is built here, so the null checks that follow construction
            // normally find it already present.
            CreateFullWindowView();

            m_specialDialogHandling = new SpecialDialogHandling(hostDesktopCommunicator);
        }

        private void OwnerWindow_Closed(object sender, EventArgs e)
        {
            isClosed = true;
        }

        private void OwnerWindow_Closing(object sender, CancelEventArgs e)
        {
            CloseDesktop();
        }

        /// <summary>
        /// Tears down the tracked views: popups have their parent windows closed and embedded views
        /// have their grids emptied, and then the map is cleared. The full-window Closing handler
        /// is removed first so it no longer cancels closing once shutdown has started.
        /// </summary>
        public void CloseDesktop()
        {
            Closing = true;
            if (m_fullWindowView != null) m_fullWindowView.Closing -= FullWindowView_Closing;

            // Clearing the cached status bar, together with the Closing flag, makes later
            // GetStatusBar calls return null instead of building a new one.
            m_cadStatusBar = null;

            Window windowOwner;
            foreach (var item in m_gridContainers)
            {
                if (item.Value.IsPopup)
                {
                    windowOwner = item.Value.GetMainGrid().Parent as Window;
                    if (windowOwner != null)
                        windowOwner.Close();
                }
                else
                {
                    item.Value.GetMainGrid().Children.Clear();
                }
            }
            m_gridContainers.Clear();
        }

        public void CreateFullWindowView()
        {
            // The window is created collapsed and owned by the hidden window, so it stays out of
            // sight until EnterFullWindowMode shows it.
            if (m_fullWindowView == null) m_fullWindowView = new Window
            {
                WindowState = WindowState.Normal,
                Visibility = System.Windows.Visibility.Collapsed,
                Owner = m_window,
                WindowStyle = WindowStyle.ToolWindow,
                Topmost = true
            };

            if (m_fullWindowGrid == null) m_fullWindowGrid = new DesktopViewGrid();

            m_fullWindowView.SetValue(AutomationProperties.AutomationIdProperty, "AutoID_RENNETOR_FullWindowView");

            // One row and one column let a single child fill the whole window.
            m_fullWindowGrid.RowDefinitions.Add(new RowDefinition());
            m_fullWindowGrid.ColumnDefinitions.Add(new ColumnDefinition());
            m_fullWindowView.Content = m_fullWindowGrid;
            // This handler cancels every close, so Close on this window only hides it and notifies
            // the bridge and the host.
            m_fullWindowView.Closing += FullWindowView_Closing;
        }

        /// <summary>
        /// Close here goes through FullWindowView_Closing, which cancels it, so the window is only
        /// collapsed and can be shown again.
        /// </summary>
        public void HideFullWindowView()
        {
            if (m_fullWindowView != null)
                m_fullWindowView.Close();
        }

        public void ToggleFullWindowViewVisibility(bool visible)
        {
            if (m_fullWindowView == null) return;
            // Both Hidden and Collapsed make IsFullWindowPerspective and GetPerspective treat
            // full-window mode as inactive, because those checks look only for Visible.
            if (visible)
                m_fullWindowView.Visibility = System.Windows.Visibility.Visible;
            else
                m_fullWindowView.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Cancelling the close and collapsing the window keeps the same window and grid available
        /// for the next EnterFullWindowMode call.
        /// </summary>
        void FullWindowView_Closing(object sender, CancelEventArgs e)
        {
            m_fullWindowView.Visibility = System.Windows.Visibility.Collapsed;
            ExternalBridge.LeaveFullWindowMode();

            HostDesktopCommunicator.FullWindowViewIsClosedNotify();

            e.Cancel = true;
        }

        #region IMainWindowView

        public override bool IsFullWindowPerspective()
        {
            if (m_fullWindowView != null && m_fullWindowView.Visibility == System.Windows.Visibility.Visible)
                return true;
            else
                return false;
        }

        public override void ShowDialog(Window window)
        {
            // The dialog is queued on the application dispatcher, so this returns before the
            // dialog opens and the caller cannot read its result.
            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                if (HostDesktopCommunicator != null)
                {
                    try
                    {
                        window.Topmost = true;
                        window.ShowDialog();
                    }
                    catch (Exception)
                    {
                        // Sometimes we get null reference exception. In that case we just don't show dialog.
                    }
                }
            }));
        }

        /// <summary>
        /// Looks up only views already tracked in the map; unlike GetView it never creates one, and
        /// it returns null for unknown IDs.
        /// </summary>
        public Grid GetGrid(string viewID)
        {
            if (m_gridContainers.ContainsKey(viewID))
            {
                return m_gridContainers[viewID].GetMainGrid();
            }
            return null;
        }

        public override Window GetOwner() { return m_window; }
        public override Dispatcher GetDispatcher()
        {
            return m_window.Dispatcher;
        }

        public override bool IsClosed()
        {
            return isClosed;
        }

        public override bool IsTopmost()
        {
            return true;
        }

        public override bool Activate()
        {
            return m_window.Activate();
        }

        /// <summary>
        /// A negative width or height keeps the current value; for example (Maximized, -1, 600)
        /// sets the state and the height and leaves the width unchanged.
        /// </summary>
        public override void SetWindowStateAndSize(WindowState state, double width, double height, bool exactSize)
        {
            m_window.WindowState = state;
            if (width >= 0)
                m_window.Width = width;

            if (height >= 0)
                m_window.Height = height;
        }

        public override void SetSize(double width, double height)
        {
            m_window.Width = width;
            m_window.Height = height;
        }

        public override WindowState GetWindowState()
        {
            return m_window.WindowState;
        }

        /// <summary>
        /// Size comes from the host desktop, while GetLeft and GetTop read the hidden window;
        /// EnterFullWindowMode depends on the host values.
        /// </summary>
        public override double GetWidth()
        {
            return HostDesktopCommunicator.GetWidth();
        }

        public override double GetHeight()
        {
            return HostDesktopCommunicator.GetHeight();
        }

        public override double GetLeft()
        {
            return m_window.Left;
        }

        public override double GetTop()
        {
            return m_window.Top;
        }

        public override void ForceClose(bool mayContactServer)
        {
        }

        /// <summary>
        /// Collects the main grids of tracked views except "log", "progress" and views flagged
        /// IsDefaultWidgetBlockingType, so those views stay usable while the others are blocked.
        /// </summary>
        public override List<FrameworkElement> GetBlockingElements()
        {
            List<FrameworkElement> elements = new List<FrameworkElement>();
            foreach (var item in m_gridContainers)
            {
                if (item.Value.GetViewContainerTag() != "log" && item.Value.GetViewContainerTag() != "progress" && !item.Value.IsDefaultWidgetBlockingType)
                    elements.Add(item.Value.GetMainGrid());
            }
            return elements;
        }

        public override List<string> GetOpenOptionalViews()
        {
            return new List<string>{"results_table", "message"};
        }

        /// <summary>
        /// Searches only the application-level resource dictionary and returns null when the key is
        /// absent; TryFindResource behaves the same way.
        /// </summary>
        public override object FindResource(string resourceKey)
        {
            if (Application.Current.Resources.Contains(resourceKey))
                return Application.Current.Resources[resourceKey];
            else
                return null;
        }

        public override object TryFindResource(string resourceKey)
        {
            if (Application.Current.Resources.Contains(resourceKey))
                return Application.Current.Resources[resourceKey];
            else
                return null;
        }

        public override void InitExternalBridge()
        {
            ExternalBridge.Start(this, "2038", "localhost");
        }

        #endregion IMainWindowView

        #region I*MainWindowView

        /// <summary>
        /// Rebuilds the full-window view if it is missing, so callers always receive the grid
        /// hosted in that window.
        /// </summary>
        public override Grid GetFullWindowGrid()
        {
            if (m_fullWindowView == null) CreateFullWindowView();
            return m_fullWindowGrid;
        }

        /// <summary>
        /// Calling GetView registers a new container for an unknown, non-window ID, so asking for a
        /// grid also creates and tracks that view. The second GetView call returns the same cached
        /// instance, and every getter below follows this pattern with its own view ID.
        /// </summary>
        public override Grid GetModelBuilderGrid()
        {
            if (GetView("modeltree") != null)
            {
                return GetView("modeltree").GetMainGrid();
            }
            else
                return null;
        }
        public override Grid GetResultsTableGrid()
        {
            string viewName = "results_table";
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }

        public override Grid GetSelectListGrid() { return null; }

        public override Grid GetSettingsGrid()
        {
            string viewName = "settings";
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }

        public override Grid GetGraphicsGrid()
        {
            string viewName = "canvasview";
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }

        public override Grid GetMessageGrid()
        {
            string viewName = "message";
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }

        public override Grid GetProgressGrid()
        {
            string viewName = "progress";
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }

        public override Grid GetLogGrid()
        {
            string viewName = "log";
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }

        public override Grid GetExternalProcessGrid()
        {
            string viewName = "external_process";
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }

        public override Grid GetBuilderAreaGrid()
        {
            string viewName = "builder_area";
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }

        public override Grid GetPreviewGrid()
        {
            // The preview grid belongs to the view registered under "reportpreview", not under a
            // name matching the method.
            string viewName = "reportpreview"; 
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }

        public override Grid GetMaterialPickerGrid()
        {
            string viewName = "material_picker";
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }
        public override Grid GetHelpGrid()
        {
            string viewName = "helpview";
            if (GetView(viewName) != null)
            {
                return GetView(viewName).GetMainGrid();
            }
            else
                return null;
        }
        public override System.Windows.Controls.WebBrowser GetHelpBrowser() { return null; }

        /// <summary>
        /// Resolves a view ID in four ways. "modelwizard" and "material_manager" are single
        /// instances with no host communicator, kept outside the map and reattached to the
        /// full-window grid on each later request. Five dialog IDs yield null. All other IDs are
        /// cached in the map.
        /// </summary>
        public override IDesktopView GetView(string viewID)
        {
            if (viewID == "modelwizard")
            {
                if (m_modelWizard == null)
                    m_modelWizard = new CadDesktopView(viewID, null);
                else
                    m_modelWizard.Connect(m_fullWindowGrid);
                return m_modelWizard;
            }
            else if (viewID == "material_manager")
            {
                if (m_materialManager == null)
                    m_materialManager = new CadDesktopView(viewID, null);
                else
                    m_materialManager.Connect(m_fullWindowGrid);
                return m_materialManager;
            }
            else if (viewID == "paste_selection_view" || viewID == "create_selection_view" || viewID == "renameentity" || viewID == "confirm_delete" || viewID == "vectorinput")
            {
                // These IDs get no desktop view, so callers must handle null for them.
                return null;
            }
            else
            {
                CadDesktopView gridContainer;
                if (m_gridContainers.ContainsKey(viewID))
                {
                    gridContainer = m_gridContainers[viewID];
                }
                else
                {
                    // Views with a "window" prefix are created only as popups by MakeDesktopView,
                    // so an untracked one is not created here.
                    if (viewID.StartsWith("window"))
                    {
                        return null;
                    }
                    else
                    {
                        gridContainer = new CadDesktopView(viewID, HostDesktopCommunicator);
                    }

                    m_gridContainers.Add(viewID, gridContainer);
                }

                m_currentDesktopView = gridContainer;
                return gridContainer;
            }
        }

        /// <summary>
        /// Reuses popup windows: for a window whose Tag is a tracked view ID, the close is
        /// cancelled and the window collapsed after the bridge is told. Windows with no matching
        /// tag close normally.
        /// </summary>
        void PlotWindowClosing(object sender, CancelEventArgs e)
        {
            var w = sender as Window;
            if (w != null)
            {
                var viewId = w.Tag as string;
                if (!string.IsNullOrWhiteSpace(viewId) && m_gridContainers.ContainsKey(viewId))
                {
                    var view = m_gridContainers[viewId];
                    ExternalBridge.CloseDesktopView(view, false);
                    w.Visibility = System.Windows.Visibility.Collapsed;
                    e.Cancel = true;               
                }
            }
        }

        /// <summary>
        /// The LINQ query runs each time the result is enumerated, so it reflects the map at that
        /// moment. Changing the map during enumeration makes the enumeration throw.
        /// </summary>
        public override IEnumerable<IDesktopView> GetViewsStartingWith(string viewID)
        {
            var _views = from view in m_gridContainers
                         where view.Key.StartsWith(viewID)
                         select view.Value;

            return _views;
        }

        public override List<FrameworkElement> GetViewPanels()
        {
            List<FrameworkElement> panels = new List<FrameworkElement>();
            foreach (IDesktopView view in m_gridContainers.Values)
            {
                panels.Add(view.GetMainGrid());
            }
            return panels;
        }

        /// <summary>
        /// Untracked IDs are ignored. SHOW_FOCUS sets focus only when the view lacks it, and
        /// NormalAndFocus asks the host to show the view. A popup with a "window" prefix is also
        /// restored from minimized, activated and made visible.
        /// </summary>
        public override void ActivateView(string viewID, ViewUtil.ShowViewOperation operation, FrameworkElement control)
        {
            if (! m_gridContainers.ContainsKey(viewID))
            {
                return;
            }

            if (!m_gridContainers[viewID].IsFocus && operation == ViewUtil.ShowViewOperation.SHOW_FOCUS)
            {
                m_gridContainers[viewID].doSetFocus();
            }
            else if(operation == ViewUtil.ShowViewOperation.NormalAndFocus)
            {
                HostDesktopCommunicator.ShowView(viewID);
            }

            if (viewID.StartsWith("window"))
            {
                var window = m_gridContainers[viewID].GetMainGrid().Parent as Window;
                if (window != null)
                {
                    if (window.WindowState == WindowState.Minimized)
                        window.WindowState = WindowState.Normal;
                    window.Activate();
                    window.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        public override void ShowView(string viewID, Grid grid)
        {
            if (m_gridContainers.ContainsKey(viewID))
            {
                // Only tracked popups with a "window" prefix are shown directly; every other
                // tracked view is shown by the host, and untracked IDs do nothing.
                if (m_gridContainers[viewID].IsPopup && viewID.StartsWith("window"))
                {
                    var window = m_gridContainers[viewID].GetMainGrid().Parent as Window;
                    if (window != null)
                    {
                        window.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                else if (HostDesktopCommunicator != null)
                {
                    HostDesktopCommunicator.ShowView(viewID);
                }
            }
        }

        public override void ShowView(string viewID, Grid grid, ViewUtil.ShowViewOperation operation)
        {
            if (m_gridContainers.ContainsKey(viewID))
            {
                if (m_gridContainers[viewID].IsPopup && viewID.StartsWith("window"))
                {
                    var window = m_gridContainers[viewID].GetMainGrid().Parent as Window;
                    if (window != null)
                    {
                        window.Visibility = System.Windows.Visibility.Visible;
                        // Unlike the two-argument overload, this one also activates the popup when
                        // focus is requested.
                        if (operation == ViewUtil.ShowViewOperation.SHOW_FOCUS)
                            window.Activate();
                    }
                }
                else if (HostDesktopCommunicator != null)
                {
                    HostDesktopCommunicator.ShowView(viewID);
                }
            }
        }

        /// <summary>
        /// Returns the key of the first tracked view whose main grid reports IsFocused, in
        /// dictionary enumeration order.
        /// </summary>
        public override string GetActiveView()
        {
            foreach (KeyValuePair<string, CadDesktopView> gridPair in m_gridContainers)
            {
                if (gridPair.Value.GetMainGrid().IsFocused)
                    return gridPair.Key;
            }
            return "settings"; // Cad starts with different home view than standard RENNETOR, getting this first.
        }

        /// <summary>
        /// Uses the same focus scan as GetActiveView but returns the grid itself, or null when no
        /// tracked grid has focus.
        /// </summary>
        public override DependencyObject GetActiveDependencyObject()
        {
            foreach (KeyValuePair<string, CadDesktopView> gridPair in m_gridContainers)
            {
                if (gridPair.Value.GetMainGrid().IsFocused)
                {
                    return gridPair.Value.GetMainGrid();
                }
            }
            return null;
        }

        /// <summary>
        /// Popups are removed from the map after closing. Embedded views are closed through the
        /// bridge and stay tracked, so later lookups reuse them. "fullwindow" is only hidden,
        /// because its Closing handler cancels the close.
        /// </summary>
        public override void CloseView(string viewID)
        {
            if (m_gridContainers.ContainsKey(viewID))
            {
                if (m_gridContainers[viewID].IsPopup)
                {
                    var w = m_gridContainers[viewID].GetMainGrid().Parent as Window;
                    if (w != null)
                    {
                        // The handler is removed first, because otherwise PlotWindowClosing would
                        // cancel the close and merely hide the popup.
                        w.Closing -= PlotWindowClosing;
                    }

                    m_gridContainers[viewID].ClosePopupWindow();
                    m_gridContainers.Remove(viewID);
                }
                else
                {
                    ExternalBridge.CloseDesktopView(m_gridContainers[viewID], true);
                }
            }
            else if (viewID == "fullwindow")
            {
                if (m_fullWindowView != null) m_fullWindowView.Close();
            }
        }

        public override void RequestClose(String viewID)
        {
        }

        /// <summary>
        /// Positions and locks the full-window view to the host desktop bounds, converting the host
        /// values into WPF device-independent units.
        /// </summary>
        public override void EnterFullWindowMode()
        {
            double height = GetHeight();
            double width = GetWidth();
            var desktopPos = new[] { 0, 0 };
            if (HostDesktopCommunicator != null)
            {
                desktopPos = HostDesktopCommunicator.GetDesktopLocation();
            }

            // GetWidth and GetHeight return scaled coords in WPF coordinates
            // When scaling presentation is at 100%, system reports widht/height in pixels. (scale == 1)
            // When scaling presentation is 125%, the system reports widht/height scaled by 1.25 so we must descale it back to pixels.
            // Ideally, we would be setting window rendered bounds in a presentation source but that is not accessible in the host
            // so we approximated by descaling it.
            var matrix = System.Windows.Media.Matrix.Identity;
            var source = System.Windows.PresentationSource.FromVisual(m_fullWindowView);
            source = System.Windows.PresentationSource.FromVisual(m_window);
            // The scale comes from the hidden window's device transform, and no descaling happens
            // when SystemUtil reports the "comemulator" window type.
            if (source != null && RallaVik.SystemUtil.GetOneWindowType() != "comemulator")
            {
                matrix = source.CompositionTarget.TransformToDevice;
                if (matrix.M11 != 1)
                {
                    // For example, at 125% scaling M11 is 1.25, so a host width of 1920 becomes
                    // 1536, and a desktop X of 2400 becomes floor(2400 / 1.25) = 1920.
                    width = width / matrix.M11;
                    // desktop pos needs to be scaled as well otherwise these measurement
                    // diverge when the scaling moves and makes the window smaller/larger than we intend
                    if (desktopPos[0] != 0)
                    {
                        desktopPos[0] = (int)Math.Floor(desktopPos[0] / matrix.M11);
                    }

                }
                if (matrix.M22 != 1)
                {
                    height = height / matrix.M22;
                    // A zero coordinate stays zero whatever the scale, so the division is skipped
                    // for it.
                    if(desktopPos[1] != 0)
                    {
                        desktopPos[1] = (int)Math.Floor(desktopPos[1] / matrix.M22);
                    }
                }
            }

            m_fullWindowView.Left = desktopPos[0];
            m_fullWindowView.Top = desktopPos[1];
            // Equal minimum and maximum values fix the window size so that the user cannot resize
            // it away from the host bounds.
            m_fullWindowView.MinHeight = height;
            m_fullWindowView.MaxHeight = height;
            m_fullWindowView.MinWidth = width;
            m_fullWindowView.MaxWidth = width;
            m_fullWindowView.Topmost = true;
            m_fullWindowView.Activate();
            m_fullWindowView.Show();
        }

        /// <summary>
        /// Mirrors FullWindowView_Closing but notifies the host before the bridge; the
        /// newPerspective argument does not change the stored Perspective.
        /// </summary>
        public override void LeaveFullWindowMode(PerspectiveUtil.PerspectiveType? newPerspective)
        {
            m_fullWindowView.Visibility = System.Windows.Visibility.Collapsed;
            HostDesktopCommunicator.FullWindowViewIsClosedNotify();
            ExternalBridge.LeaveFullWindowMode();
        }

        public override void CycleView(bool next)
        {
        }

        public override void SetTitle(string title)
        {
            if (HostDesktopCommunicator != null)
            {
                HostDesktopCommunicator.SetTitle(title);
            }
        }

        /// <summary>
        /// A tag starting with "window" becomes a popup owned by the hidden window, whose closing
        /// goes through PlotWindowClosing. A second call with the same tag throws, because
        /// Dictionary.Add rejects duplicate keys.
        /// </summary>
        public override IDesktopView MakeDesktopView(string viewContainerTag, string widgetBlockingMethod, FrameworkElement content)
        {
            // CAD equivalent of RENNETORMainWindow.defaultChildWindowInitializer

            if (viewContainerTag.StartsWith("window"))
            {
                CadDesktopView floatingDesktopView = new CadDesktopView(viewContainerTag, null);

                floatingDesktopView.ShowAsPopup(m_window, PlotWindowClosing);
                m_gridContainers.Add(viewContainerTag, floatingDesktopView);
                return floatingDesktopView;
            }

            // Any other tag is resolved through GetView and attached to the content. Content that
            // is not a Grid is passed to Connect as null.
            IDesktopView dv = GetView(viewContainerTag);
            dv.Connect(content as Grid);

            return dv;
        }

        public override IStatusBar GetStatusBar()
        {
            if (Closing)
                return null;
            // Creates the status bar on first request and caches it until CloseDesktop clears it.
            return m_cadStatusBar ?? (m_cadStatusBar = new CadStatusBar(HostDesktopCommunicator));
        }

        public override ITaskBarProgress GetTaskBarProgress()
        {
            return null;
        }

        public override void ResetDesktop()
        {
        }

        public override void SetPerspective(PerspectiveUtil.PerspectiveType? perspectiveType)
        {
            this.Perspective = perspectiveType;
        }

        /// <summary>
        /// Full-window mode takes priority over the stored perspective whenever that window is
        /// visible.
        /// </summary>
        public override PerspectiveUtil.PerspectiveType? GetPerspective()
        {
            if (m_fullWindowView.Visibility == System.Windows.Visibility.Visible)
            {
                return PerspectiveUtil.PerspectiveType.fullwindow;
            }
            return Perspective;
        }

        /// <summary>
        /// No earlier perspective is tracked, so this reports the same value as GetPerspective.
        /// </summary>
        public override PerspectiveUtil.PerspectiveType? GetLastPerspective()
        {
            return GetPerspective();
        }

        public override IPerspectiveDefinitionContainer GetPerspectiveDefinitionContainer()
        {
            return this;
        }

        public override void PostApplicationStartup(bool shareWithPrimary, bool show)
        {
            if (HostDesktopCommunicator != null)
            {
                HostDesktopCommunicator.PostApplicationStartup();
            }
        }

        /// <summary>
        /// Shows the test runner at most once: it finds the first loaded assembly whose name starts
        /// with "TestCore", then creates its TestRunnerView type with this window as the
        /// constructor argument. The view is hosted in a new plain window. The flag is set even
        /// when no matching type is found, so later calls do nothing.
        /// </summary>
        public void ShowTestRunner()
        {
            if (m_testRunnerCreated)
                return;

            var testIAssembly = AppDomain.CurrentDomain.GetAssemblies().Where(assembly => assembly.GetName().Name.StartsWith("TestCore")).FirstOrDefault();
            var testAssembly = testIAssembly;
            foreach (Type type in testAssembly.GetTypes())
            {
                if (type.Name == "TestRunnerView")
                {
                    var testsView = Activator.CreateInstance(type, this);

                    var window = new Window { Content = testsView };
                    window.Show();
                    break;
                }
            }
            m_testRunnerCreated = true;
        }
        #endregion

    }
}
