/*
 * Wraps one application view's WPF content and binds it to an AvalonDock layout item, either a
 * dockable anchorable or an editor document, inside the current perspective of its main window.
 * CreateGrid builds the content grid for the view's content type, and Show(operation) finds or
 * creates the layout item, places it through Place and its helpers, then attaches Content to it.
 * SetLayoutContent is the single point that binds a layout item; it moves the Hiding, Closing,
 * Closed and IsActiveChanged subscriptions to the new item. The handlers check that the event came
 * from that item and forward hiding, closing and activation to the main window and its command
 * manager. The gainFocus and WidgetToFocus fields hand a focus request from the Activate methods
 * to the IsActiveChanged handler, which consumes and clears them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using RallaVik;
using static RallaVik.ViewUtil;
using MineLia;
using MineLia.Controls;
using MineLia.Util;
using IxteTia.Bridge;
using IxteTia.Controls;
using SolnoRen;
using System.Windows.Input;
using System.Windows.Media;

namespace IxteTia.ControlsImpl
{
    /// <summary>
    /// Also serves as a canvas cache container; the cache is created on first request by
    /// GetCanvasCache and kept for the life of the view.
    /// </summary>
    public class DesktopView : MineLia.IDesktopView, MineLia.ICanvasCacheContainer
    {
        /// <summary>
        /// Saved by CreateGrid together with style so RecreateGrid can rebuild the same kind of
        /// grid later.
        /// </summary>
        private MineLia.ContentType contentType;
        private string style;
        /// <summary>
        /// Name of a main-window special state; while that state is present in SpecialStates,
        /// LayoutContent_Closing cancels every close of this view.
        /// </summary>
        private string disableCloseSpecialState;
        /// <summary>
        /// Returned by BlockingClosing; starts true and only SetBlockingClose changes it.
        /// </summary>
        private bool blockingClose = true;
        private MineLia.Util.CanvasCache canvasCache;
        /// <summary>
        /// True only while an Activate call made with SHOW_FOCUS waits for the IsActiveChanged
        /// handler to move keyboard focus; that handler always resets it.
        /// </summary>
        private bool gainFocus;
        /// <summary>
        /// Widget the IsActiveChanged handler focuses after activation; Activate sets it before
        /// each activation attempt because the handler clears it every time it runs.
        /// </summary>
        private FrameworkElement WidgetToFocus;
        /// <summary>
        /// The dock item currently bound to this view; null until SetLayoutContent is called and
        /// set back to null after a document is closed. Every event subscription of this class
        /// refers to this item.
        /// </summary>
        private Xceed.Wpf.AvalonDock.Layout.LayoutContent LayoutContent;



        public string ViewID {
            get;
            set;
        }
        public string Title {
            get;
            set;
        }
        public string Description {
            get;
            set;
        }
        public string Icon {
            get;
            set;
        }
        public bool CanHide {
            get;
            set;
        }
        public bool CanAutoHide {
            get;
            set;
        }
        public bool CanFloat {
            get;
            set;
        }
        public MineLia.Controls.PerspectiveObjectView.Floating DefaultFloating {
            get;
            private set;
        }
        public bool IsOptional {
            get;
            set;
        }
        public bool IsStandalone {
            get;
            set;
        }
        public bool IsTemporary {
            get;
            set;
        }
        public bool ShouldBeBlocked {
            get;
            set;
        }
        /// <summary>
        /// Grid that receives the view's widgets: the progress panel's inner MainPanel for
        /// PROGRESS_VIEW, the root content grid for the other built types, and for ExistingWidget
        /// the grid found by the temporary-view constructor, else null.
        /// </summary>
        public Grid MainGrid {
            get;
            set;
        }
        public FrameworkElement Content {
            get;
            set;
        }
        public bool NeedRecreate {
            get;
            set;
        }
        /// <summary>
        /// Ordered list of candidates Place tries for an anchorable: either an editor-pane relation
        /// name or the id of another view whose pane to join. Null sends Place straight to its
        /// settings fallback.
        /// </summary>
        public string[] SiblingViewsOrHomePanes {
            get;
            private set;
        }
        /// <summary>
        /// When true, the hiding and closing handlers report a silent close to the main window and
        /// Closing leaves the help-view flag alone. HideSilently raises it only for the duration of
        /// its call.
        /// </summary>
        public bool ForceSilentClosing {
            get;
            set;
        }
        public MainWindowView MainWindowView {
            get;
            set;
        }
        public bool IsDefaultWidgetBlockingType {
            get;
            set;
        }

        /// <summary>
        /// Constructor for temporary views: chains with isOptional false, isStandalone false and
        /// canHide true, so the chained constructor has already built a grid for every type except
        /// ExistingWidget, and the content argument is used only for ExistingWidget.
        /// </summary>
        public DesktopView(String viewID, FrameworkElement content, bool canAutoHide, bool canFloat, MineLia.Controls.PerspectiveObjectView.Floating defaultFloat, MineLia.ContentType type, string style, string[] siblingViewsOrHomePanes, MainWindowView mainWindowView)
            : this(viewID, false, false, true, canAutoHide, canFloat, defaultFloat, type, style, mainWindowView)
        {
            IsTemporary = true;
            // ToArray copies the caller's array, so later changes to it do not change placement; a
            // null array makes ToArray throw ArgumentNullException.
            SiblingViewsOrHomePanes = siblingViewsOrHomePanes.ToArray();
            if (type == MineLia.ContentType.ExistingWidget)
            {
                // An existing widget that is not itself a Grid gets the first Grid found below it
                // as MainGrid, while the widget as a whole stays the Content shown in the dock.
                MainGrid = content is Grid ? content as Grid : Controls.WidgetUtil.GetAllChildrenOfType<Grid>(content).First();
                Content = content;
            }
        }

        /// <summary>
        /// Position hint for inserting a document into the first document pane; -1 means none. Set
        /// by SetEditorPosition and reset by Place each time it places a document.
        /// </summary>
        private int initialEditorPosition = -1;

        /// <summary>
        /// Title, Description and Icon are not set here; they stay null until the matching setters
        /// run, and SetLayoutContent copies whatever values they have then.
        /// </summary>
        public DesktopView(String viewID, bool isOptional, bool isStandalone, bool canHide, bool canAutoHide, bool canFloat, MineLia.Controls.PerspectiveObjectView.Floating defaultFloat, MineLia.ContentType type, string style, MainWindowView mainWindowView)
        {
            ViewID = viewID;
            IsOptional = isOptional;
            IsStandalone = isStandalone;
            CanHide = canHide;
            CanAutoHide = canAutoHide;
            CanFloat = canFloat;
            DefaultFloating = defaultFloat;
            MainWindowView = mainWindowView;

            SiblingViewsOrHomePanes = null; // override if needed before placing

            // For ExistingWidget the content comes from outside, so MainGrid and Content stay null
            // until the temporary-view constructor fills them.
            if (type != MineLia.ContentType.ExistingWidget)
            {
                CreateGrid(type, style);
            }
            else
            {
                MainGrid = null;
                Content = null;
            }
        }


        /// <summary>
        /// Needs a bound layout item: GetLayoutContent() returns null before SetLayoutContent, and
        /// dereferencing it then throws NullReferenceException. The new Content replaces the old
        /// one in the dock item.
        /// </summary>
        public void RecreateGrid()
        {
            CreateGrid(contentType, style);
            GetLayoutContent().Content = Content;
        }

        /// <summary>
        /// MainGrid is cleared first so the fallback at the end takes the new Content as the grid,
        /// except for PROGRESS_VIEW, which sets MainGrid itself. Content is read by the CANVAS_VIEW
        /// branch before it is replaced.
        /// </summary>
        private void CreateGrid(MineLia.ContentType type, string style)
        {
            MainGrid = null;
            this.contentType = type;
            this.style = style;

            switch (type)
            {
                // On a rebuild the old Content still holds the previous Canvas3D, so its target
                // axis, name and tag carry over to the new canvas; with several Canvas3D children
                // the last one wins, and on first creation Content is null and the defaults "main"
                // are used.
                case MineLia.ContentType.CANVAS_VIEW:
                    string targetAxis = "main";
                    string viewName = "main";
                    object viewTag = null;
                    if (Content is Grid)
                    {
                        foreach (UIElement child in (Content as Grid).Children)
                        {
                            if (child is Canvas3D)
                            {
                                targetAxis = (child as Canvas3D).TargetAxis;
                                viewName = (child as Canvas3D).Name;
                                viewTag = (child as Canvas3D).Tag;
                            }
                        }
                    }

                    // Row 0 sizes to its content and is left empty here; row 1 takes the remaining
                    // height and holds the canvas.
                    Grid canvasViewGrid = new Grid();

                    RowDefinition canvasViewGridRowDefinition_1 = new RowDefinition();
                    canvasViewGridRowDefinition_1.Height = new GridLength(1, GridUnitType.Auto);
                    canvasViewGrid.RowDefinitions.Add(canvasViewGridRowDefinition_1);

                    RowDefinition canvasViewGridRowDefinition_2 = new RowDefinition();
                    canvasViewGridRowDefinition_2.Height = new GridLength(1, GridUnitType.Star);
                    canvasViewGrid.RowDefinitions.Add(canvasViewGridRowDefinition_2);

                    // Each created canvas is given the application's renderer event client port.
                    var apiPort = App.DesktopApplication.RendererEventClientPort;
                    Canvas3D canvasView = new Canvas3D(apiPort);
                    canvasView.Name = viewName;
                    canvasView.TargetAxis = targetAxis;
                    canvasView.Tag = viewTag;
                    Grid.SetRow(canvasView, 1);
                    canvasViewGrid.Children.Add(canvasView);

                    this.Content = canvasViewGrid;

                    break;
                // No row or column definitions are created; the row 1, column 0 attached values
                // only take effect if the grid is later placed inside a parent Grid that has them.
                case MineLia.ContentType.Widget:
                    Grid widgetGrid = new Grid();
                    widgetGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    widgetGrid.Visibility = Visibility.Visible;
                    Grid.SetRow(widgetGrid, 1);
                    Grid.SetColumn(widgetGrid, 0);
                    this.Content = widgetGrid;
                    break;
                // MainGrid points at the panel's inner MainPanel rather than the panel itself, so
                // widgets are added inside the progress panel.
                case MineLia.ContentType.PROGRESS_VIEW:
                    var progressPanel = new ProgressPanel();
                    MainGrid = progressPanel.MainPanel;
                    this.Content = progressPanel;
                    break;
                // One star row, stretched both ways, so a single child fills the whole view.
                case MineLia.ContentType.SlimWidget:
                    Grid slimWidgetGrid = new Grid();
                    slimWidgetGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    slimWidgetGrid.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

                    RowDefinition slimWidgetRowDefinition_1 = new RowDefinition();
                    slimWidgetRowDefinition_1.Height = new GridLength(1, GridUnitType.Star);
                    slimWidgetGrid.RowDefinitions.Add(slimWidgetRowDefinition_1);
                    this.Content = slimWidgetGrid;

                    break;
                // Same two-row layout as the canvas view (an auto-sized row above a star row), but
                // with no child added.
                case MineLia.ContentType.BlockingWidget:
                    Grid blockingWidgGrid = new Grid();

                    RowDefinition blockingGridRowDefinition_1 = new RowDefinition();
                    blockingGridRowDefinition_1.Height = new GridLength(1, GridUnitType.Auto);
                    blockingWidgGrid.RowDefinitions.Add(blockingGridRowDefinition_1);

                    RowDefinition blockingGridRowDefinition_2 = new RowDefinition();
                    blockingGridRowDefinition_2.Height = new GridLength(1, GridUnitType.Star);
                    blockingWidgGrid.RowDefinitions.Add(blockingGridRowDefinition_2);

                    this.Content = blockingWidgGrid;

                    break;
                case MineLia.ContentType.CustomView:
                    Grid customView = new Grid();
                    this.Content = customView;
                    break;
                default:
                    // Settings and the other server views: the tool bar above the content.
                    Grid viewGrid = new Grid();
                    viewGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    viewGrid.RowDefinitions.Add(new RowDefinition());
                    this.Content = viewGrid;
                    break;
            }
            // TryFindResource returns null when no resource has that key, and the cast then
            // assigns a null Style to the content.
            if (Content != null && style != null)
            {
                Content.Style = (Style)MainWindowView.TryFindResource(style);
            }
            // Reached with a non-null MainGrid only for PROGRESS_VIEW; CustomView and the default
            // branch get their new Grid as MainGrid here too.
            if (MainGrid == null)
            {
                MainGrid = this.Content as Grid;
            }
        }

        internal LayoutContent GetLayoutContent() {
            return LayoutContent;
        }

        /// <summary>
        /// Throws NullReferenceException when no layout item is bound yet.
        /// </summary>
        public bool IsLayoutActive() {
            return LayoutContent.IsActive;
        }

        /// <summary>
        /// Returns null for documents and when nothing is bound, so callers that dereference it
        /// need an anchorable.
        /// </summary>
        internal LayoutAnchorable GetLayoutAnchorable()
        {
            return LayoutContent as LayoutAnchorable;
        }

        /// <summary>
        /// A view counts as an editor exactly when its dock item is a document.
        /// </summary>
        internal bool IsEditor()
        {
            return LayoutContent is LayoutDocument;
        }

        /// <summary>
        /// Rebinds this view to another dock item and does nothing if it is the same item. The old
        /// item loses its handlers, its content and its icon image, which moves to the new item; on
        /// the first bind the icon is loaded from the Icon string instead. Content is not assigned
        /// here; Show(operation) does that after placement.
        /// </summary>
        internal void SetLayoutContent(LayoutContent lc)
        {
            if (!Object.Equals(lc, LayoutContent)) {
                if (LayoutContent != null) {
                    if (LayoutContent is LayoutAnchorable)
                    {
                        GetLayoutAnchorable().Hiding -= this.LayoutAnchorable_Hiding;
                    }

                    LayoutContent.Closing -= this.LayoutContent_Closing;
                    LayoutContent.Closed -= this.LayoutContent_Closed;
                    LayoutContent.IsActiveChanged -= this.LayoutContent_IsActiveChanged;

                    // Detaching the content from the old item lets the same WPF element be hosted
                    // by the new one, since an element can have only one logical parent.
                    LayoutContent.Content = null;

                    System.Windows.Media.ImageSource imageSource = LayoutContent.IconSource;
                    LayoutContent.IconSource = null;
                    lc.IconSource = imageSource;
                } else {
                    lc.IconSource = Controls.WidgetUtil.GetImageSource(Icon);
                }
                // Hide, auto-hide, description and standalone settings apply to anchorables only;
                // documents get only CanFloat, id and title.
                if (lc is LayoutAnchorable)
                {
                    LayoutAnchorable anchorableLayoutContent = lc as LayoutAnchorable;
                    anchorableLayoutContent.CanAutoHide = CanAutoHide;
                    anchorableLayoutContent.CanHide = CanHide;
                    DockablePaneBehavior.SetDescription(anchorableLayoutContent, Description);
                    DockablePaneBehavior.SetIsStandalone(anchorableLayoutContent, IsStandalone);
                }
                lc.CanFloat = CanFloat;
                

                // ContentId is the key the perspective uses to find this item again by ViewID and
                // the id sent with ViewActivatedCommand.
                lc.ContentId = ViewID;
                lc.Title = Title;

                // The field is replaced before subscribing so that LayoutContentSanityCheck in the
                // handlers compares senders against the new item.
                LayoutContent = lc;

                if (LayoutContent is LayoutAnchorable)
                {
                    GetLayoutAnchorable().Hiding += this.LayoutAnchorable_Hiding;
                }
                LayoutContent.Closing += this.LayoutContent_Closing;
                LayoutContent.Closed += this.LayoutContent_Closed;
                LayoutContent.IsActiveChanged += this.LayoutContent_IsActiveChanged;

            }
        }


        /// <summary>
        /// The three handlers are detached before Close so the close does not reach
        /// LayoutContent_Closing or LayoutContent_Closed and call back into the main window.
        /// </summary>
        internal void Dispose()
        {
            if (MainGrid != null)
            {
                Controls.WidgetUtil.DisposeWebBrowsers(MainGrid);
            }
            if (LayoutContent != null) {
                LayoutContent.Closing -= this.LayoutContent_Closing;
                LayoutContent.Closed -= this.LayoutContent_Closed;
                LayoutContent.IsActiveChanged -= this.LayoutContent_IsActiveChanged;

                LayoutContent.Close();
            }
        }

        /// <summary>
        /// Creates and binds a new anchorable and appends it to the given pane; a view that should
        /// start invisible is hidden through HideSilently, so the Hiding handler reports a silent
        /// close.
        /// </summary>
        internal void AddAnchorableToNewPane(LayoutAnchorablePane leftPane, bool visible)
        {
            SetLayoutContent(new LayoutAnchorable());

            leftPane.Children.Add(GetLayoutAnchorable());
            if (!visible)
            {
                HideSilently();
            }
        }

        /// <summary>
        /// Creates and binds a new document and appends it to the given document pane; no
        /// visibility option exists for documents.
        /// </summary>
        internal void AddDocumentToNewPane(LayoutDocumentPane pane)
        {
            SetLayoutContent(new LayoutDocument());
            pane.Children.Add(GetLayoutContent());
        }


        /// <summary>
        /// Only anchorables are shown; for a document or an unbound view nothing happens.
        /// </summary>
        internal void Show()
        {
            if (LayoutContent is LayoutAnchorable)
            {
                GetLayoutAnchorable().Show();
                // A floating anchorable is also checked against every floating window of the
                // current perspective's docking manager; any window whose model contains it and is
                // not visible is shown so the view actually appears.
                if (LayoutContent.IsFloating)
                {
                    foreach (Xceed.Wpf.AvalonDock.Controls.LayoutFloatingWindowControl floatingWindow in MainWindowView.PerspectiveHandler.CurrentPerspective.DockingManager.FloatingWindows)
                    {
                        LayoutAnchorableFloatingWindow floatingModel = floatingWindow.Model as LayoutAnchorableFloatingWindow;
                        if ((floatingModel != null)
                            && floatingModel.Descendents().OfType<LayoutAnchorable>().Contains(LayoutContent)
                            && (floatingWindow.Visibility != Visibility.Visible))
                        {
                            floatingWindow.Show();
                        }
                    }
                }

                // Keeps the help manager's flag in step when the help view itself is shown; the
                // Hiding and Closing handlers set it back to false.
                if ("helpview".Equals(ViewID))
                {
                    MainWindowView.mainWindow.HelpManager.IsShowingHelpView = true;
                }
            }
        }

        /// <summary>
        /// The previous ForceSilentClosing value is restored in finally, so nested calls keep the
        /// outer value and an exception from Hide or Close does not leave the flag raised. Handlers
        /// that run during Hide or Close see it as true.
        /// </summary>
        public void HideSilently()
        {
            bool silentTmp = ForceSilentClosing;
            ForceSilentClosing = true;

            try
            {
                // Anchorables are hidden, documents are closed, and with nothing bound the call
                // does nothing.
                if (LayoutContent is LayoutAnchorable)
                {
                    GetLayoutAnchorable().Hide(true);

                }
                else if (LayoutContent != null)
                {
                    LayoutContent.Close();
                }
            }
            finally
            {
                ForceSilentClosing = silentTmp;
            }
        }

        /// <summary>
        /// Anchorables are hidden only while attached to a layout root, and an unbound view is
        /// ignored; for a bound document this throws.
        /// </summary>
        public void Hide()
        {
            if (LayoutContent != null)
            {
                if (LayoutContent is LayoutAnchorable)
                {
                    if (LayoutContent.Root != null)
                    {
                        GetLayoutAnchorable().Hide(true);
                    }
                }
                else
                {
                    throw new Exception("Functionality not available to documents");
                }
            }
        }

        /// <summary>
        /// Closes only a bound item that is still attached to a layout root; otherwise nothing
        /// happens.
        /// </summary>
        public void Close()
        {
            if (LayoutContent != null && LayoutContent.Root != null)
            {
                LayoutContent.Close();
            }
        }

        /// <summary>
        /// Drops the view from the main window's view dictionary and detaches its handlers, but
        /// keeps the LayoutContent field and leaves the item in the layout. The hiding and closed
        /// handlers call this for temporary views.
        /// </summary>
        public void Remove()
        {
            MainWindowView.RemoveViewFromViewDictionary(this);

            if (LayoutContent != null)
            {
                if (LayoutContent is LayoutAnchorable)
                {
                    GetLayoutAnchorable().Hiding -= this.LayoutAnchorable_Hiding;
                }

                LayoutContent.Closing -= this.LayoutContent_Closing;
                LayoutContent.Closed -= this.LayoutContent_Closed;
                LayoutContent.IsActiveChanged -= this.LayoutContent_IsActiveChanged;
            }
        }

        public Grid GetMainGrid()
        {
            return this.MainGrid;
        }

        public String GetViewContainerTag()
        {
            return ViewID;
        }

        /// <summary>
        /// False when nothing is bound or the window has no current perspective; otherwise true
        /// only if that perspective contains the bound item.
        /// </summary>
        public bool ViewExists()
        {
            return LayoutContent != null && MainWindowView.PerspectiveHandler.CurrentPerspective != null && MainWindowView.PerspectiveHandler.CurrentPerspective.Contains(LayoutContent);
        }

        /// <summary>
        /// A contained document always counts as visible; a contained anchorable counts only when
        /// its IsVisible is true.
        /// </summary>
        public bool IsViewVisible()
        {
            return LayoutContent != null && MainWindowView.PerspectiveHandler.CurrentPerspective.Contains(LayoutContent) && (LayoutContent is LayoutDocument || GetLayoutAnchorable().IsVisible);
        }

        /// <summary>
        /// An unbound view counts as hidden, a document never does, and an anchorable that is not
        /// contained in the current perspective does not either, so IsViewHidden and IsViewVisible
        /// can both be false for the same view.
        /// </summary>
        public bool IsViewHidden()
        {
            return LayoutContent == null ||
                (MainWindowView.PerspectiveHandler.CurrentPerspective.Contains(LayoutContent) && (LayoutContent is LayoutAnchorable && GetLayoutAnchorable().IsHidden));
        }

        /// <summary>
        /// The icon string is stored so a later first SetLayoutContent can load it, and a bound
        /// item gets the new image at once.
        /// </summary>
        public void SetIcon(string image)
        {
            Icon = image;
            if (LayoutContent != null)
            {
                LayoutContent.IconSource = Controls.WidgetUtil.GetImageSource(image);
            }
        }

        public void SetTitle(string title)
        {
            Title = title;
            if (LayoutContent != null)
            {
                LayoutContent.Title = title;
            }
        }

        /// <summary>
        /// Only anchorables carry a description; for documents the value is only stored.
        /// </summary>
        public void SetDescription(string description)
        {
            Description = description;
            if (LayoutContent is LayoutAnchorable)
            {
                DockablePaneBehavior.SetDescription(GetLayoutAnchorable(), Description);
            }
        }

        /// <summary>
        /// The property is stored before the type check, so for a document or an unbound view the
        /// value is kept and an exception is still thrown.
        /// </summary>
        public void SetCanHide(bool canHide)
        {
            this.CanHide = canHide;
            if (LayoutContent is LayoutAnchorable)
            {
                GetLayoutAnchorable().CanHide = canHide;
            }
            else
            {
                throw new Exception("Functionality not available to documents");
            }
        }

        public void SetBlockingClose(bool blockingClose)
        {
            this.blockingClose = blockingClose;
        }

        public void SetDisableCloseSpecialState(string disableCloseSpecialState)
        {
            this.disableCloseSpecialState = disableCloseSpecialState;
        }

        /**
        * Is this view an editor, this callback is ment to be 'blocking' i.e. prevent the application from exiting until the user has an 
        * opportunity to commit changes if any.
        */
        public bool BlockingClosing()
        {
            return blockingClose;
        }

        public bool GetCanHide()
        {
            return this.CanHide;
        }

        /// <summary>
        /// Used by LayoutContent_Closing to read the main window's special states.
        /// </summary>
        private MainWindow GetMainWindow() {
             return MainWindowView.mainWindow;
        }

        public MineLia.Util.CanvasCache GetCanvasCache()
        {
            if (canvasCache == null)
            {
                canvasCache = new MineLia.Util.CanvasCache();
            }
            return canvasCache;
        }

        /// <summary>
        /// Only the next Place of a document uses this hint; Place resets it to -1 afterwards.
        /// </summary>
        public void SetEditorPosition(int editorPosition) {
            initialEditorPosition = editorPosition;
        }

        /// <summary>
        /// Does nothing when the window has no current perspective. If the view is not yet part of
        /// that perspective, an item the perspective already holds under ViewID is adopted without
        /// placing it, so layoutPane stays null; otherwise the view's own item is reused or a new
        /// one is created and placed. Content is then attached and the perspective checks the view.
        /// </summary>
        public void Show(ShowViewOperation operation) {
            if (MainWindowView.PerspectiveHandler.CurrentPerspective != null) {
                ILayoutPane layoutPane = null;

                if (!ViewExists()) {
                    LayoutContent layoutContent = MainWindowView.PerspectiveHandler.CurrentPerspective.GetLayoutContent(ViewID);
                    if (layoutContent != null) {
                        if (!Object.Equals(layoutContent, GetLayoutContent())) {
                            SetLayoutContent(layoutContent);
                        }
                    } else {
                        layoutContent = GetLayoutContent();
                        if (layoutContent == null) {
                            // The perspective definition for the current perspective type decides
                            // whether a newly created item is a document or an anchorable.
                            if (MainWindowView.PerspectiveHandler.PerspectiveDefinition[MainWindowView.PerspectiveHandler.CurrentPerspective.Type].Data.IsDocument(ViewID)) {
                                layoutContent = new LayoutDocument();
                            } else {
                                layoutContent = new LayoutAnchorable();
                            }

                            SetLayoutContent(layoutContent);
                        }
                        layoutPane = Place();
                        if (layoutPane == null) {
                            // Place returns null when no suitable pane exists, for instance when
                            // the layout has no document pane for a document or no anchorable pane
                            // for an anchorable.
                            throw new Exception("Placing of desktop view " + ViewID + " failed in Perspective " + MainWindowView.GetPerspective().ToString() + ".");
                        }
                    }
                    GetLayoutContent().Content = this.Content;
                    MainWindowView.PerspectiveHandler.CurrentPerspective.SanityCheckView(this);
                }

                // BELOW_TARGET shows an already placed, hidden anchorable without taking the front
                // tab from its pane. The selected content id of every anchorable pane is recorded
                // first; after Show, the view recorded for this view's new parent pane is
                // activated again. For example, if "settings" was selected in that pane, settings
                // stays in front. Documents throw here.
                if (ShowViewOperation.BELOW_TARGET == operation) {
                    if (LayoutContent is LayoutAnchorable) {
                        if (layoutPane == null && GetLayoutAnchorable().IsHidden) {
                            var lastActiveOf = new Dictionary<LayoutAnchorablePane, string>();
                            foreach (LayoutAnchorablePane pane in LayoutContent.Root.Manager.Layout.Descendents().OfType<LayoutAnchorablePane>().ToArray()) {
                                if (pane.SelectedContent != null) {
                                    lastActiveOf.Add(pane, pane.SelectedContent.ContentId);
                                }
                            }
                            Show();
                            LayoutAnchorablePane parentPane = LayoutContent.Parent as LayoutAnchorablePane;
                            if (parentPane != null && lastActiveOf.ContainsKey(parentPane)) {
                                MainWindowView.GetStoredView(lastActiveOf[parentPane]).Activate((FrameworkElement)null);
                            }
                        }
                    } else {
                        throw new Exception("Functionality not available to documents");
                    }
                } else if (ShowViewOperation.ABOVE_SOURCE == operation) {
                    // The active view and the keyboard focus are recorded before Show so
                    // activation and focus can go back to that view afterwards, leaving this view
                    // shown but not active.
                    DesktopView activeView = MainWindowView.getActiveView();
                    Show();
                    if (activeView != null) {
                        activeView.Activate(Keyboard.FocusedElement as FrameworkElement);
                    }
                } else {
                    Show();
                    // forcing activation just through LayoutContent.IsActive makes a previously hidden anchorable disappear, so activate the view instead
                    Activate((FrameworkElement)null);
                }
            }
        }

        /// <summary>
        /// Puts the bound item into the current perspective's docking layout and returns the pane
        /// used, or null. Documents go to the first document pane. Anchorables try each entry of
        /// SiblingViewsOrHomePanes in order, then the pane of the "settings" view, then the first
        /// anchorable pane found.
        /// </summary>
        internal ILayoutPane Place()
        {
            ILayoutPane layoutPane = null;
            DockingManager dockingManager = MainWindowView.PerspectiveHandler.CurrentPerspective.DockingManager;
            
            if (LayoutContent is LayoutDocument)
            {
                IEnumerable<LayoutDocumentPane> layoutDocumentPanes = dockingManager.Layout.Descendents().OfType<LayoutDocumentPane>();
                if (layoutDocumentPanes.Count() > 0)
                {
                    PerspectiveData data = MainWindowView.PerspectiveHandler.PerspectiveDefinition[MainWindowView.PerspectiveHandler.CurrentPerspective.Type].Data;
                    PerspectiveObjectEditorArea container = data.GetContainerOfView(ViewID) as PerspectiveObjectEditorArea;
                    // Singleton views of the editor-area container always go first. Otherwise the
                    // hint is used when it lies between 0 and the child count: with 2 children a
                    // hint of 2 inserts at the end and a hint of 3 falls through to Add.
                    if (container != null && container.SingletonViews.Any(v => ViewID == v.ViewTag))
                    {
                        layoutDocumentPanes.First().Children.Insert(0, LayoutContent);
                    }
                    else if (initialEditorPosition >= 0 && layoutDocumentPanes.First().Children.Count >= initialEditorPosition)
                    {
                        layoutDocumentPanes.First().Children.Insert(initialEditorPosition, LayoutContent);
                    }
                    else
                    {
                        layoutDocumentPanes.First().Children.Add(LayoutContent);
                    }

                    // Runs only when a document pane exists; if there is none, Place returns null
                    // and the hint is kept.
                    initialEditorPosition = -1; // FORCE RESET OF POSITION HINT AFTER EVERY PLACE

                    layoutPane = layoutDocumentPanes.First();
                }
            }
            else
            {
                if (SiblingViewsOrHomePanes != null)
                {
                    // The loop keeps running after a pane is found but skips the remaining
                    // entries, so the first entry that yields a pane wins.
                    foreach (string viewOrHomePane in SiblingViewsOrHomePanes)
                    {
                        if (layoutPane == null)
                        {
                            // An entry that names an editor-pane relation places the view beside
                            // the document area; any other entry is treated as the id of a view
                            // whose pane to join.
                            PerspectiveDefinition.ViewToEditorPaneRelation? viewToEditorPaneRelation = PerspectiveDefinition.GetViewToEditorPaneRelation(viewOrHomePane);
                            if (viewToEditorPaneRelation != null)
                            {
                                // BEFORE_* puts the anchorable on the left or top side of the
                                // document area and AFTER_* on the right or bottom; *_HORIZONTAL
                                // needs a horizontal panel, *_VERTICAL a vertical one.
                                bool before = viewToEditorPaneRelation == PerspectiveDefinition.ViewToEditorPaneRelation.BEFORE_HORIZONTAL
                                    || viewToEditorPaneRelation == PerspectiveDefinition.ViewToEditorPaneRelation.BEFORE_VERTICAL;
                                bool horizontal = viewToEditorPaneRelation == PerspectiveDefinition.ViewToEditorPaneRelation.BEFORE_HORIZONTAL
                                    || viewToEditorPaneRelation == PerspectiveDefinition.ViewToEditorPaneRelation.AFTER_HORIZONTAL;
                                layoutPane = putAnchorableNextToDocumentPane(before, horizontal, dockingManager);
                            }
                            else
                            {
                                layoutPane = PlaceAnchorableByOrIn(viewOrHomePane, dockingManager);
                            }
                        }
                    }
                }
                if (layoutPane == null) // DEFAULT
                {
                    layoutPane = PlaceAnchorableByOrIn("settings", dockingManager); // SETTTINGS IS PREFERRED
                }
                if (layoutPane == null) // DEFAULT FAIL-SAFE
                {
                    IEnumerable<LayoutAnchorablePane> anchorablePanes = dockingManager.Layout.Descendents().OfType<LayoutAnchorablePane>();
                    if (anchorablePanes.Count() > 0)
                    {
                        layoutPane = anchorablePanes.First();
                        anchorablePanes.First().Children.Add(GetLayoutAnchorable());
                    }
                }
            }
            return layoutPane;
        }

        /// <summary>
        /// Walks up from the first document pane to the element that is a direct child of a
        /// LayoutPanel. If that panel's orientation differs from the requested one, the element is
        /// wrapped in a new panel of the requested orientation at the same index, keeping the
        /// panel's dock sizes. The anchorable then joins an anchorable pane next to the document
        /// area, reusing one if it is already there.
        /// </summary>
        private ILayoutPane putAnchorableNextToDocumentPane(bool before, bool horizontal, DockingManager dockingManager)
        {
            ILayoutPane pane = null;
            IEnumerable<LayoutDocumentPane> layoutDocumentPanes = dockingManager.Layout.Descendents().OfType<LayoutDocumentPane>();
            if (layoutDocumentPanes.Count() > 0)
            {
                ILayoutPanelElement documentPane = layoutDocumentPanes.First();
                while (documentPane.Parent != null && !(documentPane.Parent is LayoutPanel))
                {
                    documentPane = documentPane.Parent as ILayoutPanelElement;
                }
                LayoutPanel panel = documentPane.Parent as LayoutPanel;
                if (horizontal != (panel.Orientation == System.Windows.Controls.Orientation.Horizontal))
                {
                    LayoutPanel newPanel = new LayoutPanel();
                    newPanel.DockHeight = panel.DockHeight;
                    newPanel.DockWidth = panel.DockWidth;
                    newPanel.Orientation = horizontal ? System.Windows.Controls.Orientation.Horizontal : System.Windows.Controls.Orientation.Vertical;
                    // Example: in a vertical panel [A, D] with horizontal requested, D moves into
                    // a new horizontal panel inserted at index 1, and D's index inside that new
                    // panel is 0.
                    int index = panel.IndexOfChild(documentPane);
                    newPanel.Children.Add(documentPane);
                    panel.InsertChildAt(index, newPanel);
                    panel = newPanel;
                }
                int documentIndex = panel.IndexOfChild(documentPane);
                LayoutAnchorablePane anchorablePane = null;
                // Example: in panel [P, D] where P is an anchorable pane, before=true gives loc 0
                // and P is reused; before=false gives loc 2, which is out of range, so a new pane
                // is created.
                int loc = documentIndex + (before ? -1 : 1);
                if (loc >= 0 && loc < panel.ChildrenCount && panel.Children[loc] is LayoutAnchorablePane)
                {
                    anchorablePane = panel.Children[loc] as LayoutAnchorablePane;
                }
                if (anchorablePane == null) // WE COULD NOT FIND FREE ANCHORABLE
                {
                    anchorablePane = new LayoutAnchorablePane();
                    // SET PERSPECTIVE DEFINED SIZE IF WE HAVE ONE
                    PerspectiveDefinition pd = MainWindowView.PerspectiveHandler.PerspectiveDefinition[MainWindowView.PerspectiveHandler.CurrentPerspective.Type];
                    // The first temporary-view key that ViewID starts with supplies the size; a
                    // positive absolute size gives a fixed pixel width or height, otherwise the
                    // relative size becomes a star length. With no matching key the new pane keeps
                    // default dock sizes.
                    foreach (string identifier in pd.TemporaryViews.Keys)
                    {
                        if (ViewID.StartsWith(identifier))
                        {
                            var temporaryView = pd.Data.GetContainerOfView(identifier);
                            var gridLength = temporaryView.AbsoluteSize[0] > 0 ? new GridLength(temporaryView.AbsoluteSize[0]) : new GridLength(temporaryView.RelativeSize[0], GridUnitType.Star);
                            if (horizontal)
                            {
                                anchorablePane.DockWidth = gridLength;
                            }
                            else
                            {
                                anchorablePane.DockHeight = gridLength;
                            }
                            break;
                        }
                    }
                    // Inserting at documentIndex pushes the document area one place later, so the
                    // new pane lands before it; documentIndex + 1 puts it right after.
                    panel.InsertChildAt(before ? documentIndex : documentIndex + 1, anchorablePane);
                }
                anchorablePane.Children.Add(LayoutContent as LayoutAnchorable);
                pane = anchorablePane;
            }
            return pane;
        }

        /// <summary>
        /// Joins the pane of the stored view with this id, but only while that view is visible; an
        /// unknown or invisible view gives null so Place can try its next candidate.
        /// </summary>
        private ILayoutPane PlaceAnchorableByOrIn(string viewOrPane, DockingManager dockingManager)
        {
            DesktopView desktopView = MainWindowView.GetStoredView(viewOrPane);
            if (desktopView != null)
            {
                LayoutAnchorable thisLayoutAnchorable = GetLayoutAnchorable();
                LayoutAnchorable otherLayoutAnchorable = desktopView.GetLayoutAnchorable();
                if (desktopView.IsViewVisible())
                {
                    return PutAnchorableNextTo(thisLayoutAnchorable, otherLayoutAnchorable);
                }
            }
            return null;
        }

        /// <summary>
        /// If the neighbour is auto-hidden, auto-hide is switched off before its parent is read, so
        /// the as-cast to LayoutAnchorablePane is made while it sits in its docked pane, and
        /// switched back on afterwards. The new anchorable is appended to that pane.
        /// </summary>
        public static LayoutAnchorablePane PutAnchorableNextTo(LayoutAnchorable layoutAnchorableToPlace, LayoutAnchorable layoutAnchorableToPutNextTo)
        {
            bool wasAutoHidden = false;
            if (layoutAnchorableToPutNextTo.IsAutoHidden)
            {
                wasAutoHidden = true;
                layoutAnchorableToPutNextTo.ToggleAutoHide();
            }
            LayoutAnchorablePane thisPane = layoutAnchorableToPutNextTo.Parent as LayoutAnchorablePane;
            thisPane.Children.Add(layoutAnchorableToPlace);
            if (wasAutoHidden)
            {
                layoutAnchorableToPutNextTo.ToggleAutoHide();
            }
            return thisPane;
        }

        /// <summary>
        /// Null when nothing is bound or the item's parent is not an anchorable pane, as for
        /// documents.
        /// </summary>
        internal LayoutAnchorablePane getParentLayoutAnchorablePane() {
            if (LayoutContent != null) {
                ILayoutElement parent = LayoutContent.Parent;
                if (parent != null && parent is LayoutAnchorablePane) {
                    return parent as LayoutAnchorablePane;
                }
            }
            return null;
        }

        /// <summary>
        /// BELOW_TARGET and an unbound view leave activation unchanged. Unless the operation is
        /// SHOW_FOCUS, the view that was active and the focused element are recorded and
        /// re-activated in finally, so the view comes forward without keeping activation.
        /// </summary>
        public void Activate(RallaVik.ViewUtil.ShowViewOperation operation, FrameworkElement control) {
            if (LayoutContent != null && ShowViewOperation.BELOW_TARGET != operation) {
                
                // With more than one main window and this one inactive, nothing happens while any
                // window is active, so activation never jumps to another window; if no window is
                // active, activation goes ahead.
                if (!MainWindowView.IsActive && App.DesktopApplication.WindowManager.Count > 1) {
                    //not active; we are not allowed to jump between windows; lets see if there is some other entity active - we need to check all windows!
                    foreach (MainWindow window in App.DesktopApplication.WindowManager) {
                        if (((MainWindowView)window.MainView).IsActive) {
                            return; //there seams to be some other window active; bail!
                        }
                    }
                }

                

                DesktopView activeView = null;
                FrameworkElement focusedElement = null;
                try {
                    var parentPane = getParentLayoutAnchorablePane();
                    if (ShowViewOperation.SHOW_FOCUS != operation) {
                        activeView = MainWindowView.getActiveView();
                        focusedElement = Keyboard.FocusedElement as FrameworkElement;
                    }
                    // Restoring a previously active view in the same anchorable pane would bring
                    // its tab back in front of this one, so that restore is skipped.
                    if (activeView != null && parentPane != null && parentPane.Children.Contains(activeView.LayoutContent)) {
                        activeView = null;
                    }
                    // Focus is moved to this view only for SHOW_FOCUS; the IsActiveChanged handler
                    // reads this flag.
                    gainFocus = (ShowViewOperation.SHOW_FOCUS == operation);
                    Activate(control);
                } finally { // CANNOT DO ANY OF TIS FROM LOSTFOCUS BECAUSE FOCUS CANNOT BE SET CORRECTLY WITH CurrentPerspective.SuspendActivationCommand
                    if (activeView != null) {
                        activeView.Activate(focusedElement);
                    }
                }
            }
        }

        /// <summary>
        /// An auto-hidden anchorable is docked first. If the item is not active yet, setting
        /// IsActive runs the IsActiveChanged handler, which handles focus. If it is already active
        /// no change event follows, so the widget is focused here and gainFocus is cleared.
        /// </summary>
        public void Activate(FrameworkElement widgetToFocus) {
            if (LayoutContent != null) {
                if (LayoutContent is LayoutAnchorable) {
                    LayoutAnchorable layoutAnchorable = GetLayoutAnchorable();
                    if (layoutAnchorable.IsAutoHidden) {
                        layoutAnchorable.ToggleAutoHide();
                    }
                }
                if (!LayoutContent.IsActive) {

                    // The loop makes at most 11 attempts: one first pass, then retries while tryX
                    // counts from 0 to 9. WidgetToFocus is set again before each attempt because
                    // the handler clears it each time it runs.
                    int tryX = 0;
                    do {
                        WidgetToFocus = widgetToFocus;
                        LayoutContent.IsActive = true;
                    } while (!LayoutContent.IsActive && tryX++ < 10); // RETRY SINCE "LayoutContent.IsActive" SOMETIMES DOES NOT ACTIVATE THE TAB PROPERLY

                } else if (widgetToFocus != null) {
                    MainWindowView.mainWindow.SetFocus(widgetToFocus);
                    gainFocus = false;
                }
                // Activating the help view registers it with the help manager for the current
                // perspective type.
                if (ViewID.Equals("helpview")) {
                    Perspective currentPerspective = MainWindowView.PerspectiveHandler.CurrentPerspective;
                    if (currentPerspective != null) {
                        MainWindowView.mainWindow.HelpManager.AddHelpView(currentPerspective.Type, this);
                    }
                }
            }
        }

        /// <summary>
        /// Throws unless this instance is the view stored under its ViewID and the event sender is
        /// the currently bound item; a sender that is not a LayoutContent arrives here as null and
        /// also throws.
        /// </summary>
        private void LayoutContentSanityCheck(LayoutContent lc) {
            if (!Object.Equals(this, MainWindowView.GetStoredView(ViewID))) {
                throw new Exception("A DesktopView " + this.ViewID + " not in views collection listened to event.");
            }
            if (lc == null || !lc.Equals(LayoutContent)) {
                throw new Exception("Wrong LayoutContent in DesktopView " + ViewID + " that listened to event.");
            }
        }

        /// <summary>
        /// Temporary views are removed first, which also detaches their handlers. The close is
        /// silent when forced or when the view is neither optional nor temporary: a view from the
        /// temporary-view constructor (IsOptional false, IsTemporary true) gives false unless
        /// ForceSilentClosing is set.
        /// </summary>
        private void LayoutAnchorable_Hiding(object sender, CancelEventArgs e) {
            LayoutContentSanityCheck(sender as LayoutAnchorable);
            
            if (IsTemporary) {
                Remove();
            }
            if (ViewID.Equals("helpview")) {
                MainWindowView.mainWindow.HelpManager.IsShowingHelpView = false;
            }

            // DELIBERATELY SILENT THAT WAY IT WILL PROHIBIT FROM RUNNING COMMANDS IN THE FORM'S BLOCKINGCLOSING CALLBACK
            bool silentClosing = ForceSilentClosing || (!IsOptional && !IsTemporary);
            MainWindowView.mainWindow.CloseDesktopView(this, silentClosing);
        }

        /// <summary>
        /// Uses the same removal and silence rules as the hiding handler.
        /// </summary>
        private void LayoutContent_Closed(Object sender, EventArgs e) {
            LayoutContentSanityCheck(sender as LayoutContent);
            if (IsTemporary) {
                Remove();
            }

            // DELIBERATELY SILENT THAT WAY IT WILL PROHIBIT FROM RUNNING COMMANDS IN THE FORM'S BLOCKINGCLOSING CALLBACK
            bool silentClosing = ForceSilentClosing || (!IsOptional && !IsTemporary);
            MainWindowView.mainWindow.CloseDesktopView(this, silentClosing);

            // REMOVE THE LISTENERS WHEN A DOCUMENT IS CLOSED (DOCUMENT IS 'REMOVED')
            if (LayoutContent is LayoutDocument) {
                LayoutContent.Closing -= this.LayoutContent_Closing;
                LayoutContent.Closed -= this.LayoutContent_Closed;
                LayoutContent.IsActiveChanged -= this.LayoutContent_IsActiveChanged;
                LayoutContent = null;
            }
        }

        /// <summary>
        /// A close is cancelled while the configured special state is present, before any sanity
        /// check. When an active document is the only child of its pane inside a document pane
        /// group with more than one child, the document selected in another pane of that group is
        /// reported as activated, unless the window is force-closing.
        /// </summary>
        private void LayoutContent_Closing(object sender, CancelEventArgs e)
        {
            string curSpecState = disableCloseSpecialState;
            if (curSpecState != null && GetMainWindow().SpecialStates.Contains(curSpecState)) {
                e.Cancel = true;
                return;
            }

            LayoutContentSanityCheck(sender as LayoutContent);
            if (!ForceSilentClosing && ViewID.Equals("helpview")) {
                MainWindowView.mainWindow.HelpManager.IsShowingHelpView = false;
            }

            if (LayoutContent is LayoutDocument && LayoutContent.IsActive && LayoutContent.Parent.ChildrenCount == 1 && LayoutContent.Parent.Parent is LayoutDocumentPaneGroup)
            {
                LayoutDocumentPaneGroup paneGroup = (LayoutDocumentPaneGroup)LayoutContent.Parent.Parent;
                if (paneGroup.ChildrenCount > 1)
                {
                    // Example: group panes P1 holding active document A and P2 whose selected
                    // document is B; closing A runs ViewActivatedCommand for B's content id.
                    IEnumerable<LayoutDocument> layoutDocuments = from v in paneGroup.Descendents().OfType<LayoutDocument>() select v;
                    LayoutDocument substituteLayoutDocument = layoutDocuments.Where(v => v.IsSelected && !LayoutContent.Parent.Equals(v.Parent)).FirstOrDefault();
                    if (substituteLayoutDocument != null && !MainWindowView.IsForceClosing)
                    {
                        MainWindowView.mainWindow.CommandManager.Run(new ViewActivatedCommand(MainWindowView.mainWindow, substituteLayoutDocument.ContentId, true));
                    }
                }
            }
        }

        /// <summary>
        /// While there is no current perspective or activation is suspended, only the resets below
        /// and the dialog notification run. Otherwise an activated document first makes the main
        /// window lose focus, focus moves as Activate requested, and ViewActivatedCommand runs for
        /// both activation and deactivation with the current IsActive value unless the window is
        /// force-closing.
        /// </summary>
        private void LayoutContent_IsActiveChanged(Object sender, EventArgs e) {
            if (MainWindowView.PerspectiveHandler.CurrentPerspective != null && !MainWindowView.PerspectiveHandler.CurrentPerspective.SuspendActivationCommand) {
                LayoutContentSanityCheck(sender as LayoutContent);
                if (LayoutContent.IsActive) {
                    if (LayoutContent is LayoutDocument) {
                        MainWindowView.mainWindow.TriggerFocusLost(false, false);
                    }
                    if (gainFocus) {
                        if (WidgetToFocus != null) {
                            MainWindowView.mainWindow.SetFocus(WidgetToFocus);
                        } else {
                            // With no specific widget the main grid is focused; setting IsActive
                            // again on an already active item does not change its value.
                            SetFocus();
                        }
                    }

                    if (!MainWindowView.IsForceClosing && !SystemUtil.IsCadDesktop) {
                        // Context help is refreshed only while the help view is shown and the
                        // newly active view is not the help view, the canvas view or a view whose
                        // id starts with "application_editor_view".
                        if (MainWindowView.mainWindow.HelpManager.IsShowingHelpView && !"helpview".Equals(ViewID) && !"canvasview".Equals(ViewID) && !MainWindowView.GetActiveView().StartsWith("application_editor_view")) {
                            MainWindowView.mainWindow.HelpManager.UpdateContextHelpOnFocusChange();
                        }
                    }
                } 
                if (!MainWindowView.IsForceClosing) {
                    MainWindowView.mainWindow.CommandManager.Run(new ViewActivatedCommand(MainWindowView.mainWindow, LayoutContent.ContentId, LayoutContent.IsActive));
                }
            }
            WidgetToFocus = null; // ALWAYS SET TO NULL SO NOT USED TWICE
            gainFocus = false; // RESET SO IT WILL NOT DO THIS AGAIN IF UNNECESSARY
            // The dialog layer is told about every activation, including those during suspended
            // activation, using the sender's content id.
            if (LayoutContent.IsActive) {
                XFiles.XDialog.ViewActivated((sender as LayoutContent).ContentId);
            }
        }

        public void Connect(Grid grid)
        {
        }

        /**
        * Sets the focus on widget grid that has been used to communicate with kernel i.e. what widget is this view representing
        */
        public void SetFocus() {
            // Does nothing when nothing is bound; otherwise the item is activated and keyboard
            // focus goes to MainGrid through the main window's normal focus call.
            if (LayoutContent != null) {
                LayoutContent.IsActive = true;
                SetFocus(false);
            }
        }

        /**
        * Forces the Focus operation even though focus has already been set to this view (given condition that this view is in workgbench main window)
        * This can be usefull when double checking whether we really have the focus intended. i.e. we might want to invoke a hotkey defined for whatever view
        * once the user has clicked somwhere in this view. In that case we will go and issue a FORCED focus on the frontmost widget which we know we should get focused
        */
        public void SetFocus(bool forceFocusToTopGrid) {
            // false uses the main window's normal SetFocus, true its ForceFocus, both aimed at
            // MainGrid.
            if (!forceFocusToTopGrid) {
                MainWindowView.mainWindow.SetFocus(this.MainGrid);
            } else {
                MainWindowView.mainWindow.ForceFocus(MainGrid);
            }
        }
    }
}
