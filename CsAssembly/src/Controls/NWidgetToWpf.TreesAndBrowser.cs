/*
 * Builds WPF controls from NData widget descriptions and places each one in its parent panel
 * through the addToGrid overloads. The controls are toolbar buttons bound to actions, model-backed
 * tree views, a model tree and an embedded web browser. When AddListeners is set, button clicks
 * and browser navigation events become commands run through the main window's CommandManager. A
 * browser can optionally clip its native window to the part visible inside its window and scroll
 * parents, recomputing on resize and scroll until unloaded. The colour helpers turn an NColor into
 * a brush by resource name, by system colour type or by ARGB components.
 */
using Rennetor;

using NData = Rennetor.NData;
using Command = Rennetor.Command;
using IxteTia.Controls;
using IxteTia.ControlsImpl;
using IxteTia.Bridge;
using Util;
using System.Security.Permissions;

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Reflection;
using System.Windows.Threading;
using IxteTia.Util;

namespace IxteTia.Controls
{
    public partial class NWidgetToWpf
    {
        public void setAction(RibbonToolBarButton button, string buttonPathTag, NData.NAction nAction, NData.NMenuItem nMenuItem, NData.NMenu nMenu)
        {
            button.Name = WidgetUtil.GetWidgetName(nAction, nMenu.FullName, nMenuItem);
            // The third path element is buttonPathTag when the action's context is "widget"
            // (compared case-insensitively through ToLower), and otherwise the menu item's tag, so
            // "Widget" and "WIDGET" also pick buttonPathTag.
            button.Tag = new WidgetPath(viewTag, nMenuItem.Tag, "widget" == nAction.Context.ToLower() ? buttonPathTag : nMenuItem.Tag);

            button.IsEnabled = nAction.IsEnabled;
            button.Focusable = nAction.IsFocusable;

            // With an icon, text appears only when ForceText is set, and a tooltip is always
            // built. Without an icon, the text is shown and no tooltip is set here.
            if (nAction.Icon != null)
            {
                button.Icon = WidgetUtil.GetImageSource(nAction.Icon);
                if (nAction.ForceText)
                    button.Text = nAction.Text;

                string tooltip = null;
                // Count() on a string counts its characters, so an empty AcceleratedTooltip falls
                // through to the text. For example, Text "Save" with accelerator "Ctrl+S" gives
                // "Save (Ctrl+S)".
                if (nAction.AcceleratedTooltip != null && nAction.AcceleratedTooltip.Count() > 0)
                    tooltip = nAction.AcceleratedTooltip;
                else
                {
                    tooltip = nAction.Text;
                    if (nAction.AcceleratorDescription != null)
                        tooltip += " (" + nAction.AcceleratorDescription + ")";
                }

                WidgetUpdateManager.UpdateToolTip(button, tooltip);
            }
            else
            {
                button.Text = nAction.Text;
            }

            // Only collapses the button; an invisible action never sets the button back to Visible
            // here.
            if (!nAction.IsVisible)
                button.Visibility = Visibility.Collapsed;

            if (AddListeners)
                button.Click += (object s, RoutedEventArgs e) =>
                {
                    // Ignores the click while the attached property still records a command
                    // started by this button, which stops a second run before the first finishes.
                    if (AttachedProperties.GetRunningButtonCommand(button, this.mainWindow) != null)
                        return;
                    // The last-but-one argument receives the created command, so
                    // preventDoubleClick can mark the button busy with it.
                    WidgetUtil.RunAction(this.mainWindow, nAction.Tag, viewTag, nAction.Context, nAction.WidgetPathTag, null, nAction.IsBlocking, WidgetUtil.GetArguments(mainWindow, nAction), nAction.IsFocusable, false, null,
                        (cmd) => { WidgetUtil.preventDoubleClick(button, cmd, this.mainWindow); }, false);
                };

            // A cancel-progress button gets a second Click handler, so one click runs both the
            // action and a ProgressCommand.
            if (nAction.IsCancelProgress && AddListeners)
                button.Click += (object s, RoutedEventArgs e) =>
                {
                    mainWindow.CommandManager.Run(new ProgressCommand(this.mainWindow, true, -1, false));
                };
        }

        public FrameworkElement AddTree(Panel panel, NData.NWidget widget, bool clientOnlyTree)
        {
            // The cast throws InvalidCastException if the widget is not an NTree; NTreeTable is a
            // subtype and gets the table styles below.
            var widgetAsTree = (NData.NTree)widget;
            bool isTableTree = widgetAsTree is NData.NTreeTable;

            var tree = new MultiTreeView();
            // Selection modes other than Single and Multiple leave the tree's default mode in
            // place.
            switch (widgetAsTree.GetSelectionMode())
            {
                case NData.NTree.TreeSelectionMode.Single:
                    tree.SelectionMode = MultiTreeView.SelMode.Single;
                    break;
                case NData.NTree.TreeSelectionMode.Multiple:
                    tree.SelectionMode = MultiTreeView.SelMode.Multiple;
                    break;
            }

            SetSizeSettings(tree, widgetAsTree.Width, widgetAsTree.Height, widgetAsTree);
            // A negative MinHeight means unset and leaves the control's own minimum.
            if (widgetAsTree.MinHeight >= 0)
                tree.MinHeight = widgetAsTree.MinHeight;

            // FindResource throws if a key is absent, so these style and template keys must exist
            // in the main view's resources.
            tree.Style = (Style)mainWindow.MainView.FindResource("MultiTreeViewWithModelAndBase");
            tree.ItemTemplate = (DataTemplate)(widgetAsTree.ExtendedTreeItem ? mainWindow.MainView.FindResource("TreeViewExtendedItem") : mainWindow.MainView.FindResource("TreeViewWithIcons"));
            tree.ItemContainerStyle = (Style)(isTableTree ?
                mainWindow.MainView.FindResource("TreeTableViewItemWithModel") :
                mainWindow.MainView.FindResource("MultiTreeViewItemWithModel"));

            tree.ClientOnlyTree = clientOnlyTree;
            tree.ReselectOnFocus = widgetAsTree.ReselectOnFocus;

            // Table trees stretch item content so it fills the tree's width.
            if (isTableTree)
                tree.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;

            var model = new MultiTreeViewModel(mainWindow, tree);
            // The model is built only after styles and templates are set, so the items it creates
            // use them.
            model.BuildTree(widgetAsTree);

            addToGrid(panel, tree, widget, new ContextMenuHandlerWithSearch<MultiTreeViewItem>(mainWindow, tree));
            return tree;
        }

		public FrameworkElement AddModelTree(Panel panel, NData.NWidget widget) {
			ModelTree modelTree = new ModelTree();
			// Replaces the main window's ModelBuilder, so the most recently added model tree is
			// the one the builder fills.
			mainWindow.ModelBuilder = new ModelBuilder(mainWindow, modelTree.Tree);
			addToGrid(panel, modelTree, widget);
			return modelTree;
		}
		
        public FrameworkElement AddWebBrowser(Panel panel, NData.NWidget widget)
        {
            NData.NWebBrowser nBrowser = (NData.NWebBrowser)widget;

            var browser = new WebBrowser();

            // Captured flag so suppression runs only once, on the first Navigated event. The
            // helper returns early while the browser's internal COM object is still null. Any
            // property value other than "on" turns suppression off.
            bool silencedBrowser = false;
            if(RallaVik.SystemUtil.GetProperty("cs.silentbrowser", "on") == "on") {
                browser.Navigated += (object s, NavigationEventArgs e) => {
                    if(!silencedBrowser) {
                        SuppressScriptErrorMessages(browser);
                        silencedBrowser = true;
                    }
                };
            }

            SetSizeSettings(browser, nBrowser.Width, nBrowser.Height, nBrowser);

            // Cookies are set before any navigation below, so the first request can carry them.
            if (nBrowser.Cookie.Count > 0)
                global::Util.CommonBrowserUtil.setCookie(nBrowser.Cookie);

            // Sources are taken in priority order: Page, then Location, then UrlString. An empty
            // Page string loads about:blank, and a non-empty one is rendered as HTML.
            if (nBrowser.Page != null)
            {
                var html = nBrowser.Page;
                if (html.Count() == 0)
                {
                    browser.Navigate("about:blank");
                }
                else
                {
                    browser.NavigateToString(html);
                }
            }
            else if (nBrowser.Location != null)
                BrowserUtil.NavigateToURI(browser, nBrowser.Location);
            else if (nBrowser.UrlString != null)
                browser.Navigate(nBrowser.UrlString);

            if (nBrowser.CallbackFunctions.Count > 0)
                for (int i = 0; i < nBrowser.CallbackFunctions.Count; i++)
                    BrowserUtil.RegisterCallbackFunction(mainWindow, browser, nBrowser.CallbackFunctions.ElementAt(i));

            // Both handlers read browser.Tag when the event fires rather than when they are
            // attached. They send a BROWSER change with the URI, or an empty string if there is
            // none. They report loadingstarted or loadingfinished, marked Ignorable, and do
            // nothing while the path is muted.
            if (nBrowser.HasBrowserListener && AddListeners)
            {
                browser.Navigating += (object s, System.Windows.Navigation.NavigatingCancelEventArgs e) =>
                {
                    var widgetPath = (WidgetPath)browser.Tag;
                    if (!widgetPath.IsMute)
                    {
                        var cmd = new WidgetChangeCommand(mainWindow, widgetPath.PathTag, widgetPath.ViewTag, WidgetChangeCommand.ChangeWidgetType.BROWSER, e.Uri != null ? e.Uri.ToString() : string.Empty);
                        cmd.AddParameter("EventType", "loadingstarted");
                        cmd.AddParameter("Ignorable", true);
                        mainWindow.CommandManager.Run(cmd);
                    }
                };
                browser.Navigated += (object s, System.Windows.Navigation.NavigationEventArgs e) =>
                {
                    var widgetPath = (WidgetPath)browser.Tag;
                    if (!widgetPath.IsMute)
                    {
                        var cmd = new WidgetChangeCommand(mainWindow, widgetPath.PathTag, widgetPath.ViewTag, WidgetChangeCommand.ChangeWidgetType.BROWSER, e.Uri != null ? e.Uri.ToString() : string.Empty);
                        cmd.AddParameter("EventType", "loadingfinished");
                        cmd.AddParameter("Ignorable", true);
                        mainWindow.CommandManager.Run(cmd);
                    }
                };
            }

            // The hosted native browser draws over WPF content. The sizer limits its window region
            // to the rectangle visible inside the window margins, every ScrollViewer ancestor and
            // the browser itself.
            if (nBrowser.AllowWpfAirspaceHack)
            {
                browser.Loaded += (object s, RoutedEventArgs e) =>
                {
                    // Default 10-pixel margin, captured and overwritten by the sizer for main and
                    // dialog windows.
                    Thickness margin = new Thickness(10, 10, 10, 10);
                    var parentWindow = Window.GetWindow(browser);

                    // Scroll parents are collected once at load; ancestors added later are not
                    // tracked.
                    var scrollParents = WidgetUtil.GetAllParentsOfType<ScrollViewer>(browser);

                    Action sizer = () => {
                        var intersectedSizeRect = new Rect(0, 0, 0, 0);

                        var w = WidgetUtil.GetParentWindow(browser);
                        // Leaves the region unchanged when the browser has no parent window.
                        if (w == null)
                            return;

                        // Hack to take into consideration the mainwindow's margin
                        var mainRibbonWindow = w as MainRibbonWindow;
                        if(mainRibbonWindow != null) {
                            var mainWindowView = mainRibbonWindow.ActiveWindow;
                            margin.Left = 15;
                            margin.Right = 15;
                            // For example, a 100 ribbon, 30 toolbar and 20 menu with the ribbon
                            // not minimized give a top margin of 100+30+20+20 = 170.
                            margin.Top = mainWindowView.Ribbon.ActualHeight + mainWindowView.MenuToolbarGrid.ActualHeight + mainWindowView.MainMenu.ActualHeight + (mainWindowView.Ribbon.IsMinimized ? 5 : 20);
                            margin.Bottom = 10 + mainWindowView.StatusBarGrid.ActualHeight;
                        }
                        else if(w is DialogViewWindow) {
                            // Dialog windows get no margin, so the whole client area counts as
                            // visible.
                            margin = new Thickness(0);
                        }

                        // For example, a 1000x800 window with margins 15/15/170/40 gives Rect(15,
                        // 170, 970, 590). Math.Max keeps width and height from going negative in
                        // tiny windows.
                        intersectedSizeRect = new Rect(margin.Left, margin.Top, Math.Max(0, w.ActualWidth - (margin.Left + margin.Right)), Math.Max(0, w.ActualHeight - (margin.Top + margin.Bottom)));

                        foreach (var sp in scrollParents) 
                        {
                            double verticalScrollbarWidth = 0;
                            double horizontalScrollbarWidth = 0;
                            
                            // Remove the size of the scrollbar
                            if (sp.ComputedVerticalScrollBarVisibility == System.Windows.Visibility.Visible)
                                verticalScrollbarWidth = 20;
                            if (sp.ComputedHorizontalScrollBarVisibility == System.Windows.Visibility.Visible)
                                horizontalScrollbarWidth = 20;

                            // The scroll viewer's viewport, minus 20 pixels for each visible
                            // scrollbar, is mapped into window coordinates before intersecting.
                            var scrollParentRect = sp.TransformToAncestor(w).TransformBounds(new Rect(0, 0, Math.Max(0, sp.ActualWidth - verticalScrollbarWidth), Math.Max(0, sp.ActualHeight - horizontalScrollbarWidth)));

                            // Intersect turns the rect into Rect.Empty when there is no overlap,
                            // which leads to the hide branch below.
                            intersectedSizeRect.Intersect(scrollParentRect);
                        }

                        // Intersect with its parent, rather than with the main window bounds
                        var parentRect = browser.TransformToAncestor(w).TransformBounds(new Rect(0, 0, browser.ActualWidth, browser.ActualHeight));
                        intersectedSizeRect.Intersect(parentRect);
                        IntPtr rgn;
                        if(!intersectedSizeRect.IsEmpty) {
                            // Rect should now be equal to just the part of the browser element that is in
                            // view. Compute the difference of that to our parent
                            var rectDiff = new Point(intersectedSizeRect.Left - parentRect.Left, intersectedSizeRect.Top - parentRect.Top);
                            var rectBottomRightDiff = new Point(intersectedSizeRect.Right - parentRect.Left, intersectedSizeRect.Bottom - parentRect.Top);

                            var source = PresentationSource.FromVisual(browser);

                            // Converts device-independent units to device pixels. At 144 DPI the
                            // factor is 1.5, so an offset of 10 becomes 15.
                            var leftRightTransform = source.CompositionTarget.TransformToDevice.Transform(rectDiff);
                            var topBottomTransform = source.CompositionTarget.TransformToDevice.Transform(rectBottomRightDiff);

                            rgn = CreateRectRgn((int)leftRightTransform.X, (int)leftRightTransform.Y, (int)topBottomTransform.X, (int)topBottomTransform.Y);
                        } else {
                            // Disable the browser from being shown altogether 
                            rgn = CreateRectRgn(0, 0, 0, 0);
                        }
                        // See https://msdn.microsoft.com/en-us/library/windows/desktop/dd145027(v=vs.85).aspx#c.7._HWND_and_WPF_content_overlapping_in_a_transparent_window
                        SetWindowRgn(browser.Handle, rgn, true);
                    };

                    // Trigger first time
                    sizer();

                    // Every window resize and every scroll in any collected parent recomputes the
                    // region.
                    SizeChangedEventHandler sizeh = (s2, e2) => {
                        sizer();
                    };
                    ScrollChangedEventHandler scrollh = (s2, e2) => {
                        sizer();
                    };

                    if(parentWindow != null)
                        parentWindow.SizeChanged += sizeh;
                    foreach (var sp in scrollParents)
                        sp.ScrollChanged += scrollh;


                    // Declared null first so the lambda can refer to itself and unsubscribe. On
                    // unload it also detaches the size and scroll handlers, so the window and
                    // scroll parents stop holding the closure.
                    RoutedEventHandler unlh = null;
                    unlh = (su, eu) => {
                        if (parentWindow != null)
                            parentWindow.SizeChanged -= sizeh;
                        foreach (var sp in scrollParents)
                            sp.ScrollChanged -= scrollh;
                        browser.Unloaded -= unlh;
                    };
                    browser.Unloaded += unlh;
                };
                // Both branches add the browser the same way; only the Loaded handler differs.
                addToGrid(panel, browser, widget);
            }
            else
                addToGrid(panel, browser, widget);

            return browser;
        }

        /// <summary>
        /// Reaches the non-public field holding the browser's COM object by reflection and sets its
        /// Silent property by late binding. It returns quietly if the field or its value is missing
        /// and swallows any exception from the call.
        /// </summary>
        private void SuppressScriptErrorMessages(System.Windows.Controls.WebBrowser webBrowser) {
            FieldInfo field = typeof(WebBrowser).GetField("_axIWebBrowser2", BindingFlags.Instance | BindingFlags.NonPublic);
            if(field == null) {
                return;
            }

            object axIWebBrowser2 = field.GetValue(webBrowser);
            if(axIWebBrowser2 == null) {
                return;
            }
            try {
                axIWebBrowser2.GetType().InvokeMember("Silent", BindingFlags.SetProperty, null, axIWebBrowser2, new object[] { true });
            } catch (Exception) {
            }
        }

        public Brush GetColorBrush(NData.NColor color)
        {
            // Instance shortcut that supplies this object's main window.
            return GetColorBrush(mainWindow, color);
        }

		public static Brush GetColorBrush(MainWindow mainWindow, NData.NColor color)
		{
			// A resource name wins over everything else. Next comes a system colour type, where
			// unmatched types return null. Only then is a brush built from the ARGB components.
			if (color.Name != null)
				return (Brush)mainWindow.MainView.FindResource(color.Name);
			if (color.Type != null)
			{
				switch (color.SystemColorType())
				{
					case NData.NColor.SystemType.TEXT_FOREGROUND:
						return SystemColors.ControlTextBrush;
					case NData.NColor.SystemType.TEXT_DISABLED_FOREGROUND:
						return mainWindow.MainView.FindResource("TextDisabledForegroundColor") as Brush;
					default:
						return null;
				}
			}
			return new SolidColorBrush(GetColor(color));
		}

        public static Color GetColor(NData.NColor color)
        {
            // Each component is cast to byte; in an unchecked context a value outside 0–255 wraps,
            // e.g. 256 becomes 0.
            return Color.FromArgb((byte)color.Alpha, (byte)color.Red, (byte)color.Green, (byte)color.Blue);
        }

        private void addToGrid(Panel panel, FrameworkElement control, NData.NWidget widget)
        {
            // The overloads fill in defaults for the full addToGrid: apply appearance, the
            // widget's own Tag and PathTag, and no context menu handler unless one is given.
            addToGrid(panel, control, widget, true, widget.Tag, widget.PathTag, null);
        }

        private void addToGrid(Panel panel, FrameworkElement control, NData.NWidget widget, bool applyAppearance)
        {
            addToGrid(panel, control, widget, applyAppearance, widget.Tag, widget.PathTag, null);
        }

        private void addToGrid(Panel panel, FrameworkElement control, NData.NWidget widget, string tag, string pathTag)
        {
            addToGrid(panel, control, widget, true, tag, pathTag, null);
        }

        private void addToGrid(Panel panel, FrameworkElement control, NData.NWidget widget, ContextMenuHandler contextMenuHelper)
        {
            addToGrid(panel, control, widget, true, widget.Tag, widget.PathTag, contextMenuHelper);
        }
    }
}
