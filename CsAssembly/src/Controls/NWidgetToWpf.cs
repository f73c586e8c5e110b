/*
 * Builds WPF elements from a tree of NWidget descriptions and places each one into a parent WPF
 * panel. AddWidgetToPanel picks a builder by the widget's runtime type. Container builders create
 * their own WPF panel, optionally wrapped in a ScrollViewer or a bordered panel, and then recurse
 * through AddWidgetsToPanel for their children, so the tree is walked depth first. State shared
 * across calls includes viewTag, which keys cached 3D canvases and the WidgetPath tags, and
 * AddListeners, which decides whether checkbox and expander events send commands through the main
 * window's CommandManager. allowSharedGroupSize is set by AddForm for each form section and read
 * by MakeGridPanel while that section's grids are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rennetor.NData;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using System.Windows.Media.Imaging;
using IxteTia.Bridge;
using Rennetor.Command;
using Rennetor;
using IxteTia.Util;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Forms.Integration;
using System.Drawing;
using SolnoRen;
using System.Runtime.InteropServices;
using MineLia;

namespace IxteTia.Controls
{
    public partial class NWidgetToWpf
    {
        /// <summary>
        /// Source of resources, the dispatcher, the command manager and binary-data lookups used by
        /// every builder.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Supplies the per-view canvas cache for AddCanvas3d. It may be null, in which case only
        /// 3D canvases fail and every other widget still builds.
        /// </summary>
        private ICanvasCacheContainer canvasCacheContainer;

        private bool forDialogBox;
        /// <summary>
        /// Compared with "fullwindow" in CreateSection to pick the style for a non-collapsible
        /// expander.
        /// </summary>
        public string viewContainer;
        /// <summary>
        /// View identifier used in every WidgetPath this class creates and as the first key of the
        /// canvas cache.
        /// </summary>
        public string viewTag;

       [DllImport("User32.dll", SetLastError = true)]
        private static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);

        [DllImport("GDI32.DLL")]
        private static extern IntPtr CreateRectRgn(int x1, int y1, int x2, int y2);

        /// <summary>
        /// When false, the builders create controls without attaching the handlers that turn user
        /// changes into WidgetChangeCommands or section expand events. The constructor sets it to
        /// true.
        /// </summary>
        public bool AddListeners { get; set; }
        /// <summary>
        /// Static, so it applies to every Grid built by any instance after it is set, not just by
        /// one view.
        /// </summary>
        public static bool ShowGridLines { get; set; }

        public NWidgetToWpf(MainWindow mainWindow, ICanvasCacheContainer canvasCacheContainer, string viewContainer, string viewTag, bool forDialogBox)
        {
            this.mainWindow = mainWindow;
            this.canvasCacheContainer = canvasCacheContainer;
            this.viewContainer = viewContainer;
            this.viewTag = viewTag;
            this.forDialogBox = forDialogBox;
            AddListeners = true;
        }

        public MainWindow GetMainWindow()
        {
            return mainWindow;
        }

        /// <summary>
        /// Children are added in list order, and widgets that are not target GUI are silently
        /// skipped because AddWidgetToPanel returns null for them.
        /// </summary>
        public void AddWidgetsToPanel(Panel panel, List<NWidget> widgets)
        {
            foreach (NWidget widget in widgets)
            {
                AddWidgetToPanel(panel, widget);
            }
        }

        /// <summary>
        /// Returns the element that was built, or null when the widget is not for this GUI or its
        /// type has no branch below. Container builders return their inner panel rather than any
        /// border wrapper.
        /// </summary>
        public FrameworkElement AddWidgetToPanel(Panel panel, NWidget widget)
        {
            // Binary data is resolved and stored on the widget before the GUI-target check, so it
            // is loaded even for widgets that are then skipped.
            if (widget.WidgetBinaryData != null)
            {
                object image = mainWindow.getSourceWidgetBinaryData(widget.WidgetBinaryData);
                widget.SourceWidgetBinaryData = image;
            }

            if (!widget.IsTargetGUI())
                return null;

            // The type tests run top to bottom and the first match wins. A subtype must therefore
            // appear before any base type it derives from. NGridPanel, which MakeGridPanel handles
            // as an NContainer, has to stay above the NContainer branch or it would lose its
            // scrolling, margin and fixed-size handling.
            if (widget is NCardPanel)
            {
                return AddCardPanel(panel, widget);
            }
            else if (widget is NCheckBorderPanel)
            {
                return AddCheckBorderPanel(panel, widget);
            }
            else if (widget is NCheckBox)
            {
                return AddCheckBox(panel, widget);
            }
            else if (widget is NColorSelector)
            {
                return AddColorCombo(panel, widget);
            }
            else if (widget is NComboBox)
            {
                return AddComboBox(panel, widget);
            }
            else if (widget is NDisplayTable)
            {
                return AddDisplayTable(panel, widget);
            }
            else if (widget is NDivider)
            {
                return AddDivider(panel, widget);
            }
            else if (widget is NGridPanel)
            {
                return AddGridPanel(panel, (NGridPanel)widget);
            }
            else if (widget is NFixedPanel)
            {
                return AddFixedPanel(panel, (NFixedPanel)widget);
            }
            else if (widget is NPaintPanel)
            {
                return AddPaintPanel(panel, (NPaintPanel)widget);
            }
            else if (widget is NContainer)
            {
                return AddContainer(panel, widget);
            }
            else if (widget is NLabel)
            {
                return AddLabel(panel, widget);
            }
            else if (widget is NHTMLLabel)
            {
                return AddHTMLLabel(panel, widget);
            }
            else if (widget is NEquationLabel)
            {
                return AddEquationLabel(panel, widget);
            }
            else if (widget is NFiller)
            {
                return AddFiller(panel, widget);
            }
            else if (widget is NListBox)
            {
                return AddListBox(panel, widget);
            }
            else if (widget is NPushButton)
            {
                return AddPushButton(panel, widget);
            }
            else if (widget is NRadioButton)
            {
                return AddRadioButton(panel, widget);
            }
            else if (widget is NStyledTextArea)
            {
                return AddStyledTextArea(panel, widget);
            }
            else if (widget is NTabbedPane)
            {
                return AddTabbedPane(panel, widget);
            }
            else if (widget is NTextArea)
            {
                return AddTextArea(panel, widget);
            }
            else if (widget is NMethodCodeArea)
            {
                return AddMethodCodeArea(panel, (NMethodCodeArea) widget);
            }
            else if (widget is NCodeArea)
            {
                return AddCodeArea(panel, (NCodeArea)widget);
            }
            else if (widget is NTextField)
            {
                return AddTextField(panel, widget);
            }
            else if (widget is NForm)
            {
                return AddForm(panel, widget);
            }
            else if (widget is NSlider)
            {
                return AddSlider(panel, widget);
            }
            else if (widget is NProgressBar)
            {
                return AddProgressBar(panel, widget);
            }
            else if (widget is NTable)
            {
                return AddTable(panel, widget);
            }
            else if (widget is NToggleButton)
            {
                return AddToggleButton(panel, widget);
            }
            else if (widget is NToolBar)
            {
                return AddToolBar(panel, widget);
            }
            else if (widget is NTree)
            {
                // Plain NTree widgets are always built in non-2D mode here.
                bool tree2D = false;
                return AddTree(panel, widget, tree2D);
            }
            else if (widget is NModelTree)
            {
                return AddModelTree(panel, widget);
            }
            else if (widget is NWebBrowser)
            {
                return AddWebBrowser(panel, widget);
            } else if (widget is NCanvas3d)
            {
                return AddCanvas3d(panel, (NCanvas3d) widget);
            }
            else if (widget is NHyperlink)
            {
                return AddHyperlink(panel,widget);
            }

            return null;
        }

        /// <summary>
        /// Canvases are cached by viewTag and widget name, so rebuilding the same view reuses the
        /// existing Canvas3D instead of creating a new renderer client. The canvas itself is
        /// returned, not the Grid that wraps it.
        /// </summary>
        private FrameworkElement AddCanvas3d(Panel panel, NCanvas3d nCanvas)
        {
            // Fails hard because without a cache container there is nowhere to keep or look up the
            // canvas.
            if (canvasCacheContainer == null)
            {
                throw new Exception("No desktop view to add the canvas to.");
            }

            string name = WidgetUtil.GetWidgetName(nCanvas.PathTag);
            Canvas3D canvas = canvasCacheContainer.GetCanvasCache().GetCanvas(viewTag, name) as Canvas3D;
            if (canvas == null)
            {
                canvas = new Canvas3D(App.DesktopApplication.RendererEventClientPort);
                canvasCacheContainer.GetCanvasCache().AddCanvas(viewTag, name, canvas);
            }
            else
            { // Remove from any existing parent
                // A WPF element can have only one parent, so a cached canvas still sitting in the
                // Grid from an earlier build is detached by clearing that Grid before it goes into
                // the new one.
                Grid parent = canvas.Parent as Grid;
                if (parent != null)
                {
                    parent.Children.Clear();
                }
            }
            Grid grid = new Grid();
            grid.Children.Add(canvas);

            // TargetAxis and the graphics context are set up only after the canvas is in the new
            // Grid and placed in the panel.
            addToGrid(panel, grid, nCanvas);
            canvas.TargetAxis = nCanvas.TargetAxis;
            canvas.CreateGraphicsContext();
            return canvas;
        }

        private FrameworkElement AddPaintPanel(Panel panel, NPaintPanel nPaintPanel)
        {
            PaintPanel paintPanel = new PaintPanel(nPaintPanel);
            addToGrid(panel, paintPanel, nPaintPanel);

            return paintPanel;
        }

        public FrameworkElement AddGridPanel(Panel panel, NGridPanel nGrid)
        {
            FrameworkElement gridElement = MakeGridPanel(nGrid);

            // A null title means no frame. An empty title gives a frame with no caption. Any other
            // text gives a captioned frame. The inner element is returned in all three cases.
            if (nGrid.Title == null)
            {
                addToGrid(panel, gridElement, nGrid);
            }
            else if (nGrid.Title.Length == 0)
            {
                // The frame copies the inner element's minimum size so the border cannot be laid
                // out smaller than its content allows.
                UntitledBorderPanel borderPanel = new UntitledBorderPanel();
                borderPanel.PanelBorder.Child = gridElement;
                borderPanel.MinHeight = gridElement.MinHeight;
                borderPanel.MinWidth = gridElement.MinWidth;

                addToGrid(panel, borderPanel, nGrid);
            }
            else
            {
                BorderPanel borderPanel = new BorderPanel();
                // Underscores are doubled so a single "_" stays literal text if the caption is
                // shown in a content control that treats a single underscore as an access-key
                // marker. For example, "Name_1" becomes "Name__1".
                string contentText = nGrid.Title.Replace("_", "__");
                borderPanel.LabelContent = contentText;
                borderPanel.PanelContent = gridElement;
                if (nGrid.Foreground != null)
                {
                    borderPanel.BorderLabel.Foreground = GetColorBrush(nGrid.Foreground);
                }
                // When the widget has an explicit size of 0 or more, the inner element's width or
                // height is reset to auto (NaN), and SetSizeSettings below applies the size to the
                // frame instead. Otherwise the content would keep the same fixed size inside a
                // frame that also needs room for the caption.
                if (nGrid.Width >= 0)
                {
                    gridElement.Width = Double.NaN;
                }
                if (nGrid.Height >= 0)
                {
                    gridElement.Height = Double.NaN;
                }

                SetSizeSettings(borderPanel, nGrid.Width, nGrid.Height, nGrid);

                addToGrid(panel, borderPanel, nGrid);
            }

            return gridElement;
        }


        /// <summary>
        /// Follows the same three title cases as AddGridPanel, but builds the content with
        /// MakeFixedPanel.
        /// </summary>
        public FrameworkElement AddFixedPanel(Panel panel, NFixedPanel nPanel)
        {
            FrameworkElement fixedPanelElement = MakeFixedPanel(nPanel);

            if (nPanel.Title == null)
            {
                addToGrid(panel, fixedPanelElement, nPanel);
            }
            else if (nPanel.Title.Length == 0)
            {
                UntitledBorderPanel borderPanel = new UntitledBorderPanel();
                 borderPanel.MinHeight = fixedPanelElement.MinHeight;
                 borderPanel.MinWidth = fixedPanelElement.MinWidth;

                borderPanel.PanelBorder.Child = fixedPanelElement;
                addToGrid(panel, borderPanel, nPanel);
            }
            else
            {
                BorderPanel borderPanel = new BorderPanel();
                string contentText = nPanel.Title.Replace("_", "__");
                borderPanel.LabelContent = contentText;
                borderPanel.PanelContent = fixedPanelElement;
                if (nPanel.Foreground != null)
                {
                    borderPanel.BorderLabel.Foreground = GetColorBrush(nPanel.Foreground);
                }
                if (nPanel.Width >= 0)
                {
                    fixedPanelElement.Width = Double.NaN;
                }
                if (nPanel.Height >= 0)
                {
                    fixedPanelElement.Height = Double.NaN;
                }

                SetSizeSettings(borderPanel, nPanel.Width, nPanel.Height, nPanel);

                addToGrid(panel, borderPanel, nPanel);
            }

            return fixedPanelElement;
        }
        /// <summary>
        /// Returns the ScrollViewer when either scroll flag is set, and otherwise the
        /// FixedPanelCanvas itself. Children are always added to the canvas.
        /// </summary>
        public FrameworkElement MakeFixedPanel(NFixedPanel nFixedPanel)
        {
            FixedPanelCanvas gridElement = new FixedPanelCanvas();
            FrameworkElement childPanel = gridElement;

            gridElement.SetValue(Grid.IsSharedSizeScopeProperty, nFixedPanel.IsSharedSizeScope);
            // Local tab navigation keeps the tab order of the panel's children separate from the
            // tab order of the surrounding elements.
            gridElement.SetValue(KeyboardNavigation.TabNavigationProperty, KeyboardNavigationMode.Local);
            gridElement.MarginBottom = nFixedPanel.MarginBottom;
            gridElement.MarginLeft = nFixedPanel.MarginLeft;
            gridElement.MarginRight = nFixedPanel.MarginRight;
            gridElement.MarginTop = nFixedPanel.MarginTop;
            // Children placed beyond the canvas edges are clipped instead of drawing over
            // neighbouring controls.
            gridElement.ClipToBounds = true;
            gridElement.Name = WidgetUtil.GetWidgetName(nFixedPanel.PathTag);

            ScrollViewer scrollViewer = null;

            if (nFixedPanel.HorizontallyScrollable || nFixedPanel.VerticallyScrollable)
            {
                scrollViewer = new ScrollViewer();
                scrollViewer.Content = gridElement;
                // A direction that is not scrollable is Disabled rather than Hidden, so content is
                // constrained to the viewport width or height in that direction.
                scrollViewer.HorizontalScrollBarVisibility = (nFixedPanel.HorizontallyScrollable ? System.Windows.Controls.ScrollBarVisibility.Auto : System.Windows.Controls.ScrollBarVisibility.Disabled);
                scrollViewer.VerticalScrollBarVisibility = (nFixedPanel.VerticallyScrollable ? System.Windows.Controls.ScrollBarVisibility.Auto : System.Windows.Controls.ScrollBarVisibility.Disabled);
                childPanel = scrollViewer;
            }

            // Size settings go on the outermost element, which is the ScrollViewer when one
            // exists, so the viewport gets the requested size and the canvas can be larger.
            SetSizeSettings(scrollViewer ?? (FrameworkElement)gridElement, nFixedPanel.Width, nFixedPanel.Height, nFixedPanel);

            AddWidgetsToPanel(gridElement, nFixedPanel.Children);

            // Hidden keeps the panel's layout space while Collapsed gives it up. The choice is
            // applied to the outermost element so a wrapping ScrollViewer disappears too.
            if (!nFixedPanel.IsVisible)
            { // Not visible or collapsed
                childPanel.Visibility = nFixedPanel.IsCollapsed ? Visibility.Collapsed : Visibility.Hidden;
            }

            return childPanel;
        }

        public FrameworkElement MakeGridPanel(NContainer nGrid)
        {
            return MakeGridPanel(nGrid, false);
        }

        /// <summary>
        /// Builds a Grid, or a MinSizeZeroGrid when asked, for any NContainer. Scrolling, default
        /// margins, fixed column and row sizes and explicit sizing are only applied when the
        /// container is an NGridPanel. The return value is the ScrollViewer if one was created, and
        /// otherwise the Grid.
        /// </summary>
        public FrameworkElement MakeGridPanel(NContainer nGrid, bool useMinSizeZeroGrid)
        {
            Grid gridElement = useMinSizeZeroGrid ? new MinSizeZeroGrid() : new Grid();
            FrameworkElement childPanel = gridElement;
            gridElement.SetValue(Grid.IsSharedSizeScopeProperty, nGrid.IsSharedSizeScope);
            gridElement.Name = WidgetUtil.GetWidgetName(nGrid.PathTag);
            gridElement.ShowGridLines = ShowGridLines;

            if (nGrid is NGridPanel)
            {
                NGridPanel nGridPanel = nGrid as NGridPanel;
                ScrollViewer scrollViewer = null;

                if (nGridPanel.HorizontallyScrollable || nGridPanel.VerticallyScrollable)
                {
                    scrollViewer = new ScrollViewer();
                    scrollViewer.Content = gridElement;
                    scrollViewer.HorizontalScrollBarVisibility = (nGridPanel.HorizontallyScrollable ? System.Windows.Controls.ScrollBarVisibility.Auto : System.Windows.Controls.ScrollBarVisibility.Disabled);
                    scrollViewer.VerticalScrollBarVisibility = (nGridPanel.VerticallyScrollable ? System.Windows.Controls.ScrollBarVisibility.Auto : System.Windows.Controls.ScrollBarVisibility.Disabled);

                    childPanel = scrollViewer;

                    // Applied only when a ScrollViewer exists, because there is nothing to shrink
                    // otherwise.
                    if (nGridPanel.ShrinkBeforeShowingScrollbars)
                    {
                        ShrinkingScrollViewerHelper.MakeScrollViewerShrinking(scrollViewer, gridElement);
                    }
                }

                if (nGridPanel.DefaultMargins)
                {
                    // FindResource throws if "GridStyle" is missing from the main view's
                    // resources, unlike the TryFindResource calls used in CreateSection.
                    gridElement.Style = (Style) mainWindow.MainView.FindResource("GridStyle");
                }

                SetSizeSettings(scrollViewer ?? (FrameworkElement)gridElement, nGridPanel.Width, nGridPanel.Height, nGridPanel);
            }

            // Each column picks its width in priority order: a fixed width of 0 or more (pixels,
            // also capped by MaxWidth), then a non-zero grow weight (star), and otherwise Auto.
            // GrowColumns must have at least NColumns entries.
            for (int i = 0; i < nGrid.NColumns; i++)
            {
                ColumnDefinition colDef = new ColumnDefinition();
                int fixedWidth = -1;

                // The fixed width is assigned inside the condition, so fixedWidth stays -1 for
                // containers that are not NGridPanel.
                if (nGrid is NGridPanel && (fixedWidth = ((NGridPanel)nGrid).GetFixedWidth(i)) >= 0)
                {
                    colDef.Width = new GridLength(fixedWidth);
                    colDef.MaxWidth = fixedWidth;
                }
                else if (nGrid.GrowColumns[i] != 0)
                {
                    colDef.Width = new GridLength(nGrid.GrowColumns[i], GridUnitType.Star);
                }
                else
                {
                    colDef.Width = GridLength.Auto;
                    NGridPanel gridPanel = nGrid as NGridPanel;
                    // Auto columns of grids that share a LayoutGroup join a shared size group so
                    // matching columns line up across grids, except the last column. For example,
                    // a group named g with 3 columns gives g_0 and g_1 and leaves column 2 free.
                    // The check also depends on allowSharedGroupSize, which AddForm turns off for
                    // sections that disable it.
                    if (gridPanel != null && gridPanel.LayoutGroup != null && i < nGrid.NColumns - 1 && allowSharedGroupSize)
                    {
                        colDef.SharedSizeGroup = WidgetUtil.GetWidgetName(gridPanel.LayoutGroup) + "_" + i;
                    }
                }

                gridElement.ColumnDefinitions.Add(colDef);
            }

            for (int i = 0; i < nGrid.NRows; i++)
            {
                RowDefinition rowDef = new RowDefinition();
                int fixedHeight = -1;

                // Rows use the same priority as columns (fixed height, grow weight, Auto), but
                // rows never join shared size groups.
                if (nGrid is NGridPanel && (fixedHeight = ((NGridPanel)nGrid).GetFixedHeight(i)) >= 0)
                {
                    rowDef.Height = new GridLength(fixedHeight);
                    rowDef.MaxHeight = fixedHeight;
                }
                else if (nGrid.GrowRows[i] != 0)
                {
                    rowDef.Height = new GridLength(nGrid.GrowRows[i], GridUnitType.Star);
                }
                else
                {
                    rowDef.Height = GridLength.Auto;
                    // Unless the grid asks for explicit sizing, an Auto row becomes 1* when any
                    // child that covers it wants to expand. For example, a child at Row 1 with
                    // RowSpan 2 covers rows 1 and 2, and if its fill policy is EXPANDING or
                    // MINIMUM_EXPANDING both rows become star rows.
                    if (!(nGrid is NGridPanel && ((NGridPanel)nGrid).ExplicitGridSizing))
                    {
                        foreach (NWidget widget in nGrid.Children)
                        {
                            if (i >= widget.LayoutInfo.Row && i < (widget.LayoutInfo.Row + widget.LayoutInfo.RowSpan))
                            {
                                if (NLayoutInfo.SizePolicy.EXPANDING == widget.LayoutInfo.FillPolicy() || NLayoutInfo.SizePolicy.MINIMUM_EXPANDING == widget.LayoutInfo.FillPolicy())
                                {
                                    rowDef.Height = new GridLength(1, GridUnitType.Star);
                                    break;
                                }
                            }
                        }
                    }
                }

                gridElement.RowDefinitions.Add(rowDef);
            }

            // Children are added only after every row and column definition exists.
            AddWidgetsToPanel(gridElement, nGrid.Children);

            if (!nGrid.IsVisible)
            { // Not visible or collapsed
                childPanel.Visibility = nGrid.IsCollapsed ? Visibility.Collapsed : Visibility.Hidden;
            }

            return childPanel;
        }

        /// <summary>
        /// Read by MakeGridPanel. AddForm sets it per section and restores true in a finally block,
        /// so a failing section cannot leave it off for later grids.
        /// </summary>
        private bool allowSharedGroupSize = true;

        /// <summary>
        /// The panel body is a normal grid built from the same widget, and the border checkbox
        /// reports its state as a CHECKBORDERPANEL change.
        /// </summary>
        public FrameworkElement AddCheckBorderPanel(Panel panel, NWidget widget)
        {
            NCheckBorderPanel nCheckPanel = (NCheckBorderPanel)widget;

            CheckBorderPanel checkPanel = new CheckBorderPanel();
            checkPanel.CheckBoxContent = nCheckPanel.Title;
            checkPanel.IsCheckBoxChecked = nCheckPanel.IsChecked;
            checkPanel.PanelContent = MakeGridPanel(nCheckPanel);

            if (AddListeners)
            {
                checkPanel.BorderCheckBox.Checked += delegate(object s, RoutedEventArgs e)
                {
                    // The WidgetPath is read from Tag when the event fires rather than when the
                    // handler is attached, so Tag must hold a WidgetPath by the time the user
                    // clicks. A muted path suppresses the command.
                    WidgetPath widgetPath = (WidgetPath)checkPanel.Tag;
                    if (!widgetPath.IsMute)
                    {
                        WidgetChangeCommand command = new WidgetChangeCommand(mainWindow, widgetPath.PathTag, widgetPath.ViewTag, WidgetChangeCommand.ChangeWidgetType.CHECKBORDERPANEL, checkPanel.IsCheckBoxChecked.ToString());
                        // The callback given to NoSendAfterError inverts the current check state
                        // on the UI dispatcher, which undoes the user's toggle if nothing else has
                        // changed it since. A null (indeterminate) state stays null.
                        command.NoSendAfterError(() =>
                                 {
                                     mainWindow.MainView.GetDispatcher().BeginInvoke((Action)(() =>
                                     {
                                         checkPanel.IsCheckBoxChecked = checkPanel.IsCheckBoxChecked == null ? (bool?)null : !((bool)checkPanel.IsCheckBoxChecked);
                                     }));
                                 }
                                );
                        mainWindow.CommandManager.Run(command);
                    }
                };
                // Mirror of the Checked handler. The value sent is the state after the uncheck.
                checkPanel.BorderCheckBox.Unchecked += delegate(object s, RoutedEventArgs e)
                {
                    WidgetPath widgetPath = (WidgetPath)checkPanel.Tag;
                    if (!widgetPath.IsMute)
                    {
                        WidgetChangeCommand command = new WidgetChangeCommand(mainWindow, widgetPath.PathTag, widgetPath.ViewTag, WidgetChangeCommand.ChangeWidgetType.CHECKBORDERPANEL, checkPanel.IsCheckBoxChecked.ToString());
                        command.NoSendAfterError(() =>
                            {
                                mainWindow.MainView.GetDispatcher().BeginInvoke((Action)(() =>
                                {
                                    checkPanel.IsCheckBoxChecked = checkPanel.IsCheckBoxChecked == null ? (bool?)null : !((bool)checkPanel.IsCheckBoxChecked);
                                }));
                            }
                            );
                        mainWindow.CommandManager.Run(command);
                    }
                };
            }

            addToGrid(panel, checkPanel, widget);

            return checkPanel;
        }


        /// <summary>
        /// Builds a vertical stack made of an optional toolbar row followed by one Section per form
        /// section, optionally inside a ScrollViewer. The outermost element is placed and returned.
        /// </summary>
        public FrameworkElement AddForm(Panel panel, NWidget widget)
        {
            NForm nForm = (NForm)widget;

            // Any Preload value other than "NONE", including null, turns preloading on. Preloading
            // uses a PreloadedForm and forces every section to start expanded.
            bool preload = nForm.Preload != "NONE";
            StackPanel childPanel = preload ? new PreloadedForm() : new StackPanel();
            FrameworkElement parentElement = childPanel;

            childPanel.VerticalAlignment = VerticalAlignment.Stretch;
            childPanel.HorizontalAlignment = HorizontalAlignment.Stretch;

            if (nForm.ToolBar != null)
            {
                FormToolBar formToolbar = new FormToolBar();
                formToolbar.Tag = new WidgetPath(viewTag, nForm.Tag, nForm.PathTag);
                formToolbar.Title.Text = nForm.Title;

                FillToolbar(formToolbar.Toolbar, nForm.ToolBar);

                childPanel.Children.Add(formToolbar);
            }

            // True only for a form with exactly one section whose text is non-null and consists
            // only of whitespace. A single section with null text does not count here.
            bool collapseFirstEmpty = nForm.Sections.Count == 1 && nForm.Sections[0].Text != null && nForm.Sections[0].Text.Trim().Length == 0;   // # -1785

            foreach (NSection section in nForm.Sections)
            {
                // Set before the section is built so every grid inside it sees the section's
                // shared-size setting.
                allowSharedGroupSize = section.UseSharedGroupSize;
                try
                {
                    // A title is hidden for the single blank section described above, or, when
                    // HideAllEmptyExpanders is set, for any section whose text is null or
                    // whitespace.
                    bool hideTitle = collapseFirstEmpty || (nForm.HideAllEmptyExpanders && (section.Text == null || section.Text.Trim().Length == 0)); // # -1785
                    Section formSection = CreateSection(section, nForm.PathTag, childPanel, hideTitle, preload);
                    if (!hideTitle)
                    {
                        setAppearance(formSection.SectionLabel, nForm, false);
                    }

                    childPanel.Children.Add(formSection);
                }
                finally
                {
                    allowSharedGroupSize = true;
                }
            }

            if (nForm.HorizontallyScrollable || nForm.VerticallyScrollable)
            {
                parentElement = new ScrollViewer()
                {
                    HorizontalScrollBarVisibility = (nForm.HorizontallyScrollable ? System.Windows.Controls.ScrollBarVisibility.Auto : System.Windows.Controls.ScrollBarVisibility.Disabled),
                    VerticalScrollBarVisibility = (nForm.VerticallyScrollable ? System.Windows.Controls.ScrollBarVisibility.Auto : System.Windows.Controls.ScrollBarVisibility.Disabled),
                    Content = childPanel
                };
            }

            // Size applies to the ScrollViewer when there is one, so the stack inside can grow
            // beyond the viewport.
            SetSizeSettings(parentElement, nForm.Width, nForm.Height, nForm);
            // Preload runs after all sections and the toolbar have been added, so it sees the
            // complete stack.
            if (preload)
            {
                ((PreloadedForm)childPanel).Preload(nForm);
            }

            addToGrid(panel, parentElement, nForm, false);

            // The inner stack is named after it has been placed, whatever the form's own tag is.
            childPanel.Name = "wpf_form_panel";

            return parentElement;
        }

        /// <summary>
        /// Creates one form section. The expander style depends on collapsibility, header
        /// visibility and the view container. The section's panel widget is built into the section
        /// grid, and expand and collapse handlers are attached when AddListeners is on.
        /// </summary>
        public Section CreateSection(NSection nSection, string formTag, StackPanel stackPanel, bool skipHeader, bool preload)
        {
            Section section = new Section(stackPanel, mainWindow);
            section.Name = WidgetUtil.GetWidgetName(nSection.Tag);

            // The section tag is used both as the widget tag and as the path tag.
            section.Tag = new WidgetPath(viewTag, nSection.Tag, nSection.Tag);

            ((WidgetPath)(section.Tag)).SectionCollapsable = nSection.Collapsible;

            // TryFindResource returns null when a style is missing, so a missing resource leaves
            // the expander with no explicit style instead of throwing.
            if (!nSection.Collapsible)
            {
                Style noCollapse;
                if (skipHeader)
                {
                    noCollapse = (Style)mainWindow.MainView.TryFindResource("NoHeaderExpander");
                }
                else if ("fullwindow".Equals(viewContainer))
                {
                    noCollapse = (Style)mainWindow.MainView.TryFindResource("FullNonCollapsableExpander");
                }
                else
                {
                    noCollapse = (Style)mainWindow.MainView.TryFindResource("NonCollapsableExpander");
                }

                section.SectionExpander.Style = noCollapse;
            }
            else if (skipHeader)
            {
                // Collapsible but no header:
                Style badPog = (Style)mainWindow.MainView.TryFindResource("NoHeaderExpander");
                section.SectionExpander.Style = badPog;
            }

            // Preloaded forms always start expanded, whatever the section's own setting.
            section.SectionExpander.IsExpanded = nSection.Expanded || preload;
            // Empty or null text collapses the whole header area, not just the label.
            if (nSection.Text != null && nSection.Text.Length > 0)
            {
                section.SectionLabel.Text = nSection.Text;
            }
            else
            {
                section.SectionHead.Visibility = Visibility.Collapsed;
            }

            if (nSection.ToolBar != null)
            {
                // The toolbar tag is the context tag followed by the toolbar tag, and the same
                // string is used to name the control.
                string toolbarTag = nSection.ToolBar.ContextTag + nSection.ToolBar.Tag;
                SimpleToolBar toolbar = MakeToolBar(nSection.ToolBar, toolbarTag, Orientation.Horizontal);
                toolbar.Name = WidgetUtil.GetWidgetName(toolbarTag);
                section.SetToolBar(toolbar);
            }

            // The panel goes through the general dispatcher, so a panel that is not target GUI
            // leaves the section grid empty.
            AddWidgetToPanel(section.SectionGrid, nSection.Panel);

            // The handler object is created even when listeners are off. It carries the form tag
            // and the panel tag, not the section tag.
            SectionExpandEventHandler expandListenerRef = new SectionExpandEventHandler(formTag, nSection.Panel.Tag, mainWindow, section);
            if (AddListeners)
            {
                section.SectionExpander.Expanded += new RoutedEventHandler(expandListenerRef.HandleExpanded);
                section.SectionExpander.Collapsed += new RoutedEventHandler(expandListenerRef.HandleCollapsed);
            }
            return section;
        }

        public FrameworkElement AddContainer(Panel panel, NWidget widget)
        {
            NContainer nContainer = (NContainer)widget;

            FrameworkElement childPanel = MakeGridPanel(nContainer);
            addToGrid(panel, childPanel, widget);

            return childPanel;
        }

        /// <summary>
        /// A non-null Text builds a TextBlock. A null Text builds an image Label from Icon instead,
        /// and any text is ignored.
        /// </summary>
        public FrameworkElement AddLabel(Panel panel, NWidget widget)
        {
            NLabel nLabel = (NLabel)widget;
            FrameworkElement label;

            if (nLabel.Text != null)
            {
                TextBlock textLabel = new TextBlock();
                SetSizeSettings(textLabel, nLabel.Width, nLabel.Height, nLabel);
                textLabel.Text = nLabel.Text;
                
                
                // An explicit Font wins. Otherwise bold, italic and monospace are exclusive and
                // only the first true flag applies, so a label that is both bold and italic
                // without a Font is shown only in bold.
                if (nLabel.Font != null)
                {
                    SetFont(textLabel, nLabel.Font);
                }
                else if (nLabel.isBold())
                {
                    textLabel.FontWeight = FontWeights.Bold;
                }
                else if (nLabel.isItalic())
                {
                    textLabel.FontStyle = FontStyles.Italic;
                }
                else if (nLabel.isMonoSpace())
                {
                    textLabel.FontFamily = new System.Windows.Media.FontFamily("Courier New");
                }

                label = textLabel;
            }
            else
            {
                System.Windows.Controls.Label imageLabel = new System.Windows.Controls.Label();
                BitmapImage imageSource = WidgetUtil.GetImageSource(nLabel.Icon, -1);
                if (nLabel.StretchIcon)
                {
                    imageLabel.Content = null;
                    // A stretched icon is drawn as a background brush that fills the label while
                    // keeping its aspect ratio. It is anchored top-left, so any overflow is
                    // cropped at the right or bottom.
                    imageLabel.Background = new ImageBrush(imageSource)
                    {
                        Stretch = Stretch.UniformToFill,
                        AlignmentX = AlignmentX.Left,
                        AlignmentY = AlignmentY.Top
                    };
                }
                else
                {
                    System.Windows.Controls.Image iconImage = new System.Windows.Controls.Image();
                    // A missing image leaves the Image without an explicit size. Otherwise it is
                    // shown at its pixel dimensions.
                    if (imageSource != null)
                    {
                        iconImage.Width = imageSource.PixelWidth;
                        iconImage.Height = imageSource.PixelHeight;
                    }
                    iconImage.Source = imageSource;
                    imageLabel.Content = iconImage;
                }
                if (nLabel.NoPaddingAroundIcon)
                {
                    imageLabel.Padding = new Thickness(0);
                }
                SetSizeSettings(imageLabel, nLabel.Width, nLabel.Height, nLabel);
                label = imageLabel;
            }

            addToGrid(panel, label, widget);

            return label;
        }

        /// <summary>
        /// Passes the text and URL straight through to the link control.
        /// </summary>
        public FrameworkElement AddHyperlink(Panel panel, NWidget widget)
        {
            NHyperlink nHyperlink = (NHyperlink) widget;
            CsHyperlink link = new CsHyperlink(nHyperlink.Text, nHyperlink.Url);
            addToGrid(panel, link, widget);
            return link;
        }

        public FrameworkElement AddHTMLLabel(Panel panel, NWidget widget)
        {
            NHTMLLabel nHTMLLabel = (NHTMLLabel)widget;
            TextBlock textBlock = new TextBlock();
            // With no format runs the raw text is shown. Otherwise the runs are converted into WPF
            // inlines, and centering is applied if the converted data asks for it.
            if (nHTMLLabel.HtmlTextFormats.Count == 0)
            { // Use raw text
                textBlock.Text = nHTMLLabel.Text;
            }
            else 
            { // Use formatted text
                HTMLTextBlockData data = HtmlUtil.HTMLTextFormatToWPFInlineElements(mainWindow, nHTMLLabel.HtmlTextFormats);

                // Existing inlines are cleared first so the converted runs are the only content.
                textBlock.Inlines.Clear();
                textBlock.Inlines.AddRange(data.InLines);

                if (data.IsCenter)
                {
                    textBlock.TextAlignment = TextAlignment.Center;
                }

            }
            SetSizeSettings(textBlock, nHTMLLabel.Width, nHTMLLabel.Height, nHTMLLabel);

            addToGrid(panel, textBlock, widget);

            return textBlock;
        }
    }
}
