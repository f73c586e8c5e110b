/*
 * Hosts one main window's content (ribbon, menu and toolbar, docking area and status bar) inside a
 * MainRibbonWindow, which it either creates or shares with the primary window when the application
 * runs in single-window mode. The constructor wires a RibbonManager, a PerspectiveHandler, the
 * status bar and the taskbar progress to this view, and loads the global keyboard shortcut table.
 * The docking grid's first Loaded event then runs perspective setup and the post-initialize
 * command. Desktop views are kept in a dictionary keyed by view ID that most lookups, grid
 * accessors and keyboard routing go through. Key presses flow from the window key handlers through
 * GetKeyboardAccelerator, where override accelerators take precedence over the global table, into
 * HandleFoundAccelerator, which sends a KeyboardAcceleratorCommand. Closing goes through
 * OnClosing, which cancels and queues commands, and later ForceClose or CloseDesktopWindow.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Controls.Ribbon;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using Ribbon = System.Windows.Controls.Ribbon.Ribbon;
using UserControl = System.Windows.Controls.UserControl;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using ShowViewOperation = RallaVik.ViewUtil.ShowViewOperation;
using MineLia;
using MineLia.Util;
using Rennetor.NData;
using Rennetor.Command;
using Rennetor.Communication;
using IxteTia.Controls;

using IControl = System.Windows.Controls.Control;

using IxteTia.Bridge;


using RallaVik;
using System.Collections;
using System.Windows.Media;
using System.Windows.Interop;
using MineLia.Controls;
using static MineLia.Controls.PerspectiveUtil;
using System.Linq;
using System.Windows.Threading;
using System.Xml;
using System.Reflection;
using System.IO;
using System.Threading;
using System.ComponentModel;

namespace IxteTia.ControlsImpl
{
  /// <summary>
  /// Interaction logic for MainWindowView.xaml
  /// </summary>
  public partial class MainWindowView : UserControl, IMainWindowView
  {

    #region static fields

    /// <summary>
    /// Backing store for Title, with a null default; SetTitle writes it and copies it to the host
    /// window's caption, and CreateMainWindowView copies it onto views that share the primary
    /// window.
    /// </summary>
    public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register("Title", typeof(string), typeof(MainWindowView), new UIPropertyMetadata(null));

    #endregion

    #region static methods
    /// <summary>
    /// Factory used instead of the private constructor. In SINGLE window mode with sharing
    /// requested, the new view is added collapsed to the window stack of the first window manager
    /// entry whose host window is primary. In every other case a fresh MainRibbonWindow is created
    /// with the view as its only stack child.
    /// </summary>
    public static MainWindowView CreateMainWindowView(MainWindow mainWindow, bool shareWithPrimary)
    {
      if (shareWithPrimary && App.DesktopApplication.WindowMode == ApplicationWindowMode.SINGLE)
      {
        MainRibbonWindow ribbonWindow = null;
        MainWindowView mainWindowView = null;
        // Stops at the first main view whose host window is primary; that view's host becomes the
        // shared window and its title is copied.
        foreach (MainWindow mw in App.DesktopApplication.WindowManager)
        {
          if (mw.MainView != null && ((MainWindowView)mw.MainView).ContainingWindow.IsPrimary)
          {
            mainWindowView = (MainWindowView)mw.MainView;
            ribbonWindow = mainWindowView.ContainingWindow;
            break;
          }
        }
        MainWindowView newView = new MainWindowView(mainWindow, ribbonWindow);
        newView.Title = mainWindowView.Title;
        // Added collapsed because in SINGLE mode the views in one stack are switched by their
        // Visibility (see SetVisible), so the new view stays hidden until it is shown.
        newView.Visibility = System.Windows.Visibility.Collapsed;
        ribbonWindow.WindowStack.Children.Add(newView);

        return newView;
      }
      else
      {
        MainRibbonWindow newRibbonWindow = new MainRibbonWindow();
        MainWindowView returnView = new MainWindowView(mainWindow, newRibbonWindow);

        newRibbonWindow.WindowStack.Children.Add(returnView);
        return returnView;
      }
    }
    #endregion

    #region properties

    public string Title
    {
      get { return (string)GetValue(TitleProperty); }
      set { SetValue(TitleProperty, value); }
    }

    /// <summary>
    /// The controlling MainWindow; its CommandManager carries every command this view sends, and
    /// its Dispose is called on both close paths.
    /// </summary>
    internal MainWindow mainWindow;
    private bool isClosed;
    private RoutedEventHandler dockManagerGridLoadedHandler;

    /// <summary>
    /// Desktop views keyed by ViewID. SetStoredView replaces an entry with the same ID, so the last
    /// registration for an ID wins.
    /// </summary>
    private Dictionary<string, DesktopView> views = new Dictionary<string, DesktopView>();
    /// <summary>
    /// Global shortcuts read once by ReadAccelerators, keyed by KeyStroke key value; one key value
    /// can map to several accelerators, kept in file order, and that order sets their priority in
    /// GetKeyboardAccelerator.
    /// </summary>
    private Dictionary<int, List<KeyboardAccelerator>> keyboardAccelerators = new Dictionary<int, List<KeyboardAccelerator>>();
    /// <summary>
    /// Per-dialog overrides rebuilt by SetOverrideKeyboardAccelerators; when a key value has an
    /// entry here, the global table is not consulted for it.
    /// </summary>
    private Dictionary<int, List<KeyboardAccelerator>> overrideAccelerators = new Dictionary<int, List<KeyboardAccelerator>>();
    /// <summary>
    /// Records the view tag passed with the latest SetOverrideKeyboardAccelerators call.
    /// </summary>
    private string overrideAcceleratorsViewTag = "";

    public MainRibbonWindow ContainingWindow
    {
      get;
      private set;
    }

    public ExternalBridge ExternalBridge
    {
      get;
      private set;
    }

    public RibbonManager RibbonManager
    {
      get;
      set;
    }

    public StatusBar StatusBar
    {
      get;
      protected set;
    }

    public TaskBarProgress TaskBarProgress
    {
      get;
      protected set;
    }

    /// <summary>
    /// Is the main window forced to be closed without asking the user?
    /// </summary>
    internal bool IsForceClosing
    {
      // Set by ForceClose and CloseDesktopWindow before the window closes, so that OnClosing lets
      // the close through instead of cancelling it and asking the user.
      get;
      private set;
    }

    /// <summary>
    /// Is the main window about to being closed, but interrupted because of
    /// user input.
    /// </summary>
    internal bool IsAboutToClose
    {
      // Set in OnClosing on a secondary window when several windows exist; other windows'
      // OnClosing checks it so that a blocked state does not stop that close sequence with the
      // cannot-exit message.
      get;
      set;
    }

    /// <summary>
    /// Whether or not the window is in a visible state and is active
    /// </summary>
    public bool IsActive
    {
      get
      {
        // Both conditions are needed because in SINGLE mode several views share one host window,
        // and only the visible one counts as active.
        return Visibility == Visibility.Visible && ContainingWindow.IsActive;
      }
    }

    /// <summary>
    /// Reference to perspective handler
    /// </summary>
    internal PerspectiveHandler PerspectiveHandler
    {
      get;
      set;
    }

    #endregion

    #region constructors and destructors

    /// <summary>
    /// Class contructor
    /// </summary>
    /// <param name="mainWindow">The ccontrolling MainWindow</param>
    private MainWindowView(MainWindow mainWindow, MainRibbonWindow ribbonWindow)
    {
      // ContainingWindow is assigned before InitializeComponent and SetIcon, since SetIcon writes
      // to ContainingWindow.Icon.
      this.mainWindow = mainWindow;
      this.ContainingWindow = ribbonWindow;

      InitializeComponent();

      if (SystemUtil.IsApplicationClient())
      {
        // Set the icon to be used on the screen
        SetIcon("rennetor_server_32.png");
      }

      ExternalBridge = new ExternalBridge();
      // Created after InitializeComponent because it receives the Ribbon element defined in the
      // XAML.
      RibbonManager = new RibbonManager(mainWindow, this, Ribbon);
      PerspectiveHandler = new PerspectiveHandler(mainWindow, this);

      // The delegate is kept so DockManagerGridLoaded can detach it, making the startup sequence
      // run on the first load only.
      dockManagerGridLoadedHandler = new RoutedEventHandler(DockManagerGridLoaded);
      DockingManagerGrid.Loaded += dockManagerGridLoadedHandler;

      StatusBar = new StatusBar(this, mainWindow);
      TaskBarProgress = new TaskBarProgress(this);

      // read the keyboard shortcut file
      this.ReadAccelerators();

      // A throwaway HwndSource yields the composition target's device transform; M11 is the
      // horizontal DPI scale, e.g. 1.0 at 96 DPI and 1.5 at 144 DPI, which then scales icon sizes.
      Matrix transformToDevice;
      using (var source = new HwndSource(new HwndSourceParameters()))
      {
        transformToDevice = source.CompositionTarget.TransformToDevice;
      }
      ControlsUtil.IconSizeModifier = transformToDevice.M11;

      // Only a canvas view already registered at this point gets the focus hook; one registered
      // later is not hooked here.
      DesktopView canvasView = GetStoredView("canvasview");
      if (canvasView != null)
      {
        canvasView.MainGrid.GotFocus += new RoutedEventHandler(CanvasGotFocus);
      }
    }
    #endregion
    /// <summary>
    /// Moves keyboard focus to the 3D canvas named "main" whenever the canvas view's grid gets
    /// focus, so canvas shortcuts and navigation reach the canvas.
    /// </summary>
    private void CanvasGotFocus(object sender, RoutedEventArgs e)
    {
      // Call this from the GUI thread.
      DesktopView canvasView = GetStoredView("canvasview");
      SolnoRen.Canvas3D mainCanvas = (SolnoRen.Canvas3D)canvasView.MainGrid.FindName("main");
      if (mainCanvas != null)
      {
        mainCanvas.RequestKeyboardFocus();
      }
    }

    #region IMainWindowView Members
    /// <summary>
    /// Restores a minimized host window only when activation succeeded; the result of Activate is
    /// passed back unchanged.
    /// </summary>
    public bool Activate()
    {
      bool active = ContainingWindow.Activate();

      if (active && ContainingWindow.WindowState == WindowState.Minimized)
      {
        ContainingWindow.WindowState = WindowState.Normal;
      }

      return active;
    }

    public Window GetOwner()
    {
      return ContainingWindow;
    }

    public bool IsClosed()
    {
      return isClosed;
    }

    /// <summary>
    /// A hidden view is never topmost. Otherwise it counts as topmost when its host window is
    /// active or when any floating window of the current perspective's docking manager is active.
    /// </summary>
    public bool IsTopmost()
    {
      if (!GetVisible())
      {
        return false;
      }

      if (ContainingWindow.IsActive)
      {
        return true;
      }

      if (PerspectiveHandler.CurrentPerspective != null)
      {
        foreach (LayoutFloatingWindowControl floatingWindow in PerspectiveHandler.CurrentPerspective.DockingManager.FloatingWindows)
        {
          if (floatingWindow.IsActive)
          {
            return true;
          }
        }
      }
      return false;
    }

    public bool GetVisible()
    {
      return Visibility == Visibility.Visible;
    }

    /// <summary>
    /// The desktop layout is saved only when hiding a loaded view. Floating windows are hidden
    /// before the view and shown after it, so they are not shown while their owner is hidden.
    /// </summary>
    public void SetVisible(bool visible)
    {
      if (IsLoaded && !visible)
      {
        PerspectiveHandler.SaveDesktopLayout();
      }

      if (!visible)
      {
        PerspectiveHandler.SetFloatingWindowVisibility(visible);
      }

      // SINGLE mode toggles this view inside the shared window; MULTIPLE mode shows or hides the
      // whole host window. Any other mode changes neither.
      switch (App.DesktopApplication.WindowMode)
      {
        case ApplicationWindowMode.SINGLE:
          this.Visibility = (visible ? Visibility.Visible : Visibility.Collapsed);
          break;
        case ApplicationWindowMode.MULTIPLE:
          if (visible)
          {
            ContainingWindow.Show();
          }
          else
          {
            ContainingWindow.Hide();
          }
          break;
      }

      if (visible)
      {
        PerspectiveHandler.SetFloatingWindowVisibility(visible);
      }
    }

    /// <summary>
    /// The state is applied before the size, so setWindowSize computes edges against the new state;
    /// afterwards the perspective handler's desktop-size load flag is set to STORE.
    /// </summary>
    public void SetWindowStateAndSize(WindowState state, double width, double height, bool exactSize)
    {
      // Store desktop size, we are about to restore it from the config file when resizing the windows
      // and we don't want to lose the desktop size chosen by the user
      PerspectiveHandler.StoreDesktopSize();
      ContainingWindow.WindowState = state;
      setWindowSize(width, height, exactSize);
      PerspectiveHandler.IgnoreDeskopSizeOnLoad = PerspectiveHandler.DesktopSizeLoad.STORE;
    }

    /// <summary>
    /// Sizes and places the host window relative to the screen of the topmost application window. A
    /// negative width or height leaves that dimension alone. With exactSize false the values are
    /// client sizes, and window frame, caption and (once loaded) status bar plus ribbon or menu
    /// heights are added.
    /// </summary>
    private void setWindowSize(double width, double height, bool exactSize)
    {
      MainWindowView topMostView = ((MainWindowView)App.DesktopApplication.WindowManager.GetTopMostWindow().MainView);
      Size maxSize = topMostView.getMaximizedSize();
      Point p = topMostView.getTopLeftPoint();
      if (width >= 0)
      {
        // The left edge snaps to the topmost window's left, clamped to 0 or more, and the width
        // adds both vertical borders: 1000 with a 4 px border gives 1008, capped at the
        // working-area width.
        ContainingWindow.Left = topMostView.ContainingWindow.Left < 0 ? 0 : topMostView.ContainingWindow.Left;
        if (!exactSize)
          width = width + 2 * SystemParameters.ResizeFrameVerticalBorderWidth;
        ContainingWindow.Width = Math.Min(width, maxSize.Width);
      }
      // Pulls the window back onto the screen when its right edge overflows: screen X 0, working
      // width 1920, width 1008 and left 1200 end at 2208, so left becomes 0 + max(0, 912) = 912.
      if (ContainingWindow.Left + ContainingWindow.Width > p.X + maxSize.Width)
      {
        ContainingWindow.Left = p.X + Math.Max(0, maxSize.Width - ContainingWindow.Width);
      }
      if (height >= 0)
      {
        ContainingWindow.Top = topMostView.ContainingWindow.Top < 0 ? 0 : topMostView.ContainingWindow.Top;
        if (!exactSize)
        {
          // Height adds two horizontal borders and the caption; the chrome heights come from
          // ActualHeight, which is only valid after layout, so an unloaded window defers that part
          // to adjustHeightOnLoad.
          height = height + 2 * SystemParameters.ResizeFrameHorizontalBorderHeight + SystemParameters.WindowCaptionHeight;
          if (ContainingWindow.IsLoaded)
          {
            // A minimized ribbon means the menu/toolbar grid is the visible header, so its height
            // is added instead of the ribbon's.
            if (Ribbon.IsMinimized)
              height = height + StatusBarGrid.ActualHeight + MenuToolbarGrid.ActualHeight;
            else
              height = height + StatusBarGrid.ActualHeight + Ribbon.ActualHeight;
          }
          else
          {
            ContainingWindow.Loaded += new RoutedEventHandler(adjustHeightOnLoad);
          }
        }
        ContainingWindow.Height = Math.Min(height, maxSize.Height);
      }

      // Same overflow pull-back as for the width, using the screen top and the working-area
      // height.
      if (ContainingWindow.Top + ContainingWindow.Height > p.Y + maxSize.Height)
      {
        ContainingWindow.Top = p.Y + Math.Max(0, maxSize.Height - ContainingWindow.Height);
      }

      // Because && binds tighter than ||, this reports the size when the window is loaded and a
      // width was given, or whenever a height was given; sizes are truncated to int.
      if (ContainingWindow.IsLoaded && width >= 0 || height >= 0)
      {
        mainWindow.CommandManager.Run(new WindowSizeCommand(mainWindow, (int)ContainingWindow.Width, (int)ContainingWindow.Height));
      }
    }

    public void SetSize(double width, double height)
    {
      ContainingWindow.Width = width;
      ContainingWindow.Height = height;
    }

    /// <summary>
    /// Top-left of the whole screen bounds, while getMaximizedSize uses the working area's size;
    /// setWindowSize combines the two.
    /// </summary>
    internal Point getTopLeftPoint()
    {
      System.Windows.Forms.Screen screen = getScreen();
      System.Drawing.Rectangle rect = screen.Bounds;
      return new Point(rect.X, screen.Bounds.Y);
    }

    internal Size getMaximizedSize()
    {
      Screen screen = getScreen();
      Rectangle rect = screen.WorkingArea;
      return new Size(rect.Width, rect.Height);
    }

    /// <summary>
    /// Picks the screen whose bounds contain the host window's top-left corner, with right and
    /// bottom edges excluded; a window left at -50 with only a primary screen at 0 matches none and
    /// falls back to the primary screen.
    /// </summary>
    internal Screen getScreen()
    {
      foreach (Screen screen in Screen.AllScreens)
      {
        if (screen.Bounds.X <= ContainingWindow.Left
            && screen.Bounds.X + screen.Bounds.Width > ContainingWindow.Left
            && screen.Bounds.Y <= ContainingWindow.Top
            && screen.Bounds.Y + screen.Bounds.Height > ContainingWindow.Top)
        {
          return screen;
        }
      }
      return System.Windows.Forms.Screen.PrimaryScreen;
    }

    /// <summary>
    /// Runs once on load: it detaches itself (delegates compare equal by target and method), adds
    /// the now-measured chrome heights to the current height and reapplies with width -1 and
    /// exactSize true, so only height and top change and no frame is added again.
    /// </summary>
    private void adjustHeightOnLoad(object sender, RoutedEventArgs e)
    {
      ContainingWindow.Loaded -= new RoutedEventHandler(adjustHeightOnLoad);
      double height = ContainingWindow.Height;
      if (Ribbon.IsMinimized)
        height = height + StatusBarGrid.ActualHeight + MenuToolbarGrid.ActualHeight;
      else
        height = height + StatusBarGrid.ActualHeight + Ribbon.ActualHeight;
      setWindowSize(-1, height, true);
    }

    public double GetWidth()
    {
      return ContainingWindow.ActualWidth;
    }

    public double GetHeight()
    {
      return ContainingWindow.ActualHeight;
    }

    public double GetLeft()
    {
      return ContainingWindow.Left;
    }

    public double GetTop()
    {
      return ContainingWindow.Top;
    }

    public WindowState GetWindowState()
    {
      return ContainingWindow.WindowState;
    }

    /// <summary>
    /// Declared with new so the base FrameworkElement lookups can be reached through the view
    /// interface.
    /// </summary>
    public new Object FindResource(string resourceKey)
    {
      return base.FindResource(resourceKey);
    }

    public new Object TryFindResource(string resourceKey)
    {
      return base.TryFindResource(resourceKey);
    }

    public System.Windows.Threading.Dispatcher GetDispatcher()
    {
      return Dispatcher;
    }

    /// <summary>
    /// These grid accessors each fetch a stored view by a fixed ID and return its MainGrid; they
    /// dereference the view directly, so the view must already be registered. Results table and
    /// progress both map to "progress".
    /// </summary>
    public Grid GetFullWindowGrid()
    {
      return GetStoredView("fullwindow").MainGrid;
    }

    public Grid GetModelBuilderGrid()
    {
      return GetModelTreeView().MainGrid;
    }

    public Grid GetResultsTableGrid()
    {
      return GetStoredView("progress").MainGrid;
    }

    public Grid GetSelectListGrid()
    {
      return GetStoredView("selection").MainGrid;
    }

    public Grid GetSettingsGrid()
    {
      return GetStoredView("settings").MainGrid;
    }

    public Grid GetGraphicsGrid()
    {
      return GetStoredView("canvasview").MainGrid;
    }

    public Grid GetMessageGrid()
    {
      return GetStoredView("message").MainGrid;
    }

    public Grid GetProgressGrid()
    {
      return GetStoredView("progress").MainGrid;
    }

    public Grid GetLogGrid()
    {
      return GetStoredView("log").MainGrid;
    }

    public Grid GetExternalProcessGrid()
    {
      return GetStoredView("external_process").MainGrid;
    }

    public Grid GetBuilderAreaGrid()
    {
      return GetStoredView("builder_area").MainGrid;
    }

    public Grid GetPreviewGrid()
    {
      return GetStoredView("reportpreview").MainGrid;
    }

    public Grid GetMaterialPickerGrid()
    {
      return GetStoredView("material_picker").MainGrid;
    }

    public Grid GetAddPhysicsGrid()
    {
      return GetStoredView("add_physics").MainGrid;
    }

    public Grid GetAddStudyGrid()
    {
      return GetStoredView("add_study").MainGrid;
    }

    public Grid GetHelpGrid()
    {
      return GetStoredView("helpview").MainGrid;
    }

    public System.Windows.Controls.WebBrowser GetHelpBrowser()
    {
      return null;
    }

    public IStatusBar GetStatusBar()
    {
      return StatusBar;
    }

    public ITaskBarProgress GetTaskBarProgress()
    {
      return TaskBarProgress;
    }

    /// <summary>
    /// The model tree is looked up under its normal ID first and then under the application
    /// builder's ID; null when neither is registered, which IsFilteredAccelerator and the key
    /// routing depend on.
    /// </summary>
    private DesktopView GetModelTreeView()
    {
      // First, check if model tree view is stored, if not - it's an application builder
      DesktopView view = GetStoredView("modeltree");
      if (view == null)
        view = GetStoredView("application_builder_model_tree");
      return view;
    }

    /// <summary>
    /// Returns a desktop view with an ID that corresponds parameter.
    /// </summary>
    /// <param name="viewID"></param>
    /// <returns>DesktopView object</returns>
    public DesktopView GetStoredView(String viewID)
    {
      if (views.ContainsKey(viewID))
      {
        return views[viewID];
      }
      return null;
    }

    /// <summary>
    /// Remove-then-Add makes this an upsert keyed by the view's own ViewID.
    /// </summary>
    public void SetStoredView(DesktopView view)
    {
      string viewID = view.ViewID;
      if (views.ContainsKey(viewID))
      {
        views.Remove(viewID);
      }

      views.Add(viewID, view);
    }

    public void RemoveViewFromViewDictionary(DesktopView view)
    {
      string viewID = view.ViewID;
      if (views.ContainsKey(viewID))
      {
        views.Remove(viewID);
      }
    }

    /// <summary>
    /// Returns the empty string when there is no perspective or no active view;
    /// HandleKeyboardAccelerator compares this value against an accelerator's excluded views.
    /// </summary>
    public String GetActiveView()
    {
      if (PerspectiveHandler.CurrentPerspective != null)
      {
        DesktopView view = this.getActiveView();
        if (view != null)
        {
          return view.ViewID;
        }
      }
      return "";
    }
    
    public DependencyObject GetActiveDependencyObject()
    {
      DesktopView view = this.getActiveView();
      if (view != null)
      {
        return view.Content;
      }
      else
      {
        return null;
      }
    }

    public void ShowView(String viewID, Grid grid)
    {
      ((DesktopView)GetView(viewID)).Show();
    }

    public void ShowView(string viewID, Grid grid, ShowViewOperation operation)
    {
      ((DesktopView)GetView(viewID)).Show(operation);
    }

    /// <summary>
    /// Returns an existing view for the tag unchanged, ignoring the new content. Otherwise it needs
    /// a current perspective, whose definition is searched by tag prefix in three stages for a
    /// sibling to dock next to, then for the view's docking options, before the view is created,
    /// tagged with its blocking method and stored.
    /// </summary>
    public IDesktopView MakeDesktopView(string viewTag, string widgetBlockingMethod, FrameworkElement content)
    {
      if (views.ContainsKey(viewTag))
      {
        return views[viewTag];
      }

      PerspectiveDefinition perspectiveDefinition = PerspectiveHandler.PerspectiveDefinition[PerspectiveHandler.CurrentPerspective.Type];

      string siblingWith = null;
      // Every matching prefix overwrites the previous one, so when several keys match, the last
      // one in the dictionary's enumeration order wins; a tag such as "plot_3" matches a key
      // "plot".
      foreach (KeyValuePair<string, string> viewPair in perspectiveDefinition.SiblingToTemporaryViews)
      {
        if (viewTag.StartsWith(viewPair.Key))
        {
          siblingWith = viewPair.Value;
        }
      }

      if (siblingWith == null)
      {
        foreach (KeyValuePair<string, List<string>> unviewPair in perspectiveDefinition.TemporaryViewToUnsiblingedViews)
        {
          if (viewTag.StartsWith(unviewPair.Key))
          {
            foreach (string viewType in unviewPair.Value)
            {
              // Only the first stored view whose ID starts with a listed type is taken; the check
              // at the top of the loop stops later types and later matching keys from replacing
              // it.
              foreach (IDesktopView desktopView in GetViewsStartingWith(viewType))
              {
                if (siblingWith != null)
                {
                  break;
                }

                siblingWith = (desktopView as DesktopView).ViewID;
                break;
              }
            }
          }
        }
      }

      if (siblingWith == null)
      {
        // Last fallback: the view is placed relative to an editor pane, and the relation's enum
        // name is used as the sibling ID.
        foreach (KeyValuePair<string, PerspectiveDefinition.ViewToEditorPaneRelation> relationPair in perspectiveDefinition.TemporaryViewToRelationToEditor)
        {
          if (viewTag.StartsWith(relationPair.Key))
          {
            siblingWith = relationPair.Value.ToString();
          }
        }
      }

      PerspectiveObjectView objectView = null;
      foreach (KeyValuePair<string, PerspectiveObjectView> viewPair in perspectiveDefinition.TemporaryViews)
      {
        if (viewTag.StartsWith(viewPair.Key))
        {
          objectView = viewPair.Value;
        }
      }

      DesktopView view;

      if (objectView != null)
      {
        // DesktopView takes its siblings as an array, here empty or holding the single sibling
        // found above.
        string[] siblings = siblingWith == null ? new string[0] : new string[] { siblingWith };

        view = new DesktopView(
            WidgetUtil.GetWidgetName(viewTag),
            content,
            objectView.CanAutoHide,
            objectView.Detachable,
            objectView.GetDefaultFloating(),
            (ContentType)Enum.Parse(typeof(ContentType), objectView.ContentType, true),
            objectView.StyleTag,
            siblings,
            this
        );
      }
      else
      {
        // Tags not listed as temporary views get settings-panel defaults: auto-hide and detach
        // allowed, never floating, no siblings.
        view = new DesktopView(
            WidgetUtil.GetWidgetName(viewTag),
            content,
            true,
            true,
            PerspectiveObjectView.Floating.NEVER,
            ContentType.SETTINGS,
            "SettingsPanel",
            new string[0],
            this
        );
      }

      // The string is mapped to a blocking method and attached to the main grid;
      // IsDefaultWidgetBlockingType is true only for DEFAULT_NON_BLOCKED.
      WidgetUtil.WidgetBlockingMethod method = WidgetUtil.GetBlockingMethod(widgetBlockingMethod);
      AttachedProperties.SetWidgetBlockingMethod(view.GetMainGrid(), method);
      view.IsDefaultWidgetBlockingType = (method == WidgetUtil.WidgetBlockingMethod.DEFAULT_NON_BLOCKED);

      SetStoredView(view);
      // The view is stored under its ViewID but fetched by viewTag, so this relies on the new
      // view's ViewID equaling viewTag.
      return views[viewTag];
    }

    /// <summary>
    /// First layout of the docking grid: ribbon and perspective handler initialize, then the
    /// perspective command and the post-initialize command run to completion in that order. A
    /// missing perspective is passed as an empty string, since a null Nullable's ToString returns
    /// "".
    /// </summary>
    private void DockManagerGridLoaded(object sender, RoutedEventArgs e)
    {
      RibbonManager.OnLoad();
      PerspectiveHandler.OnLoad();
      mainWindow.CommandManager.RunAndWait(new PerspectiveCommand(mainWindow, GetPerspective().ToString(), GetLastPerspective().ToString()));
      mainWindow.CommandManager.RunAndWait(new PostInitializeCommand(mainWindow, mainWindow.AllowInitialModelWizard()));
      // The command needs this to complete before the window itself gets its size properly

      DockingManagerGrid.Loaded -= dockManagerGridLoadedHandler;
    }

    /// <summary>
    /// While blocked the whole host window ignores mouse hit testing; keyboard blocking is handled
    /// in Window_PreviewKeyDown.
    /// </summary>
    public void CompleteBlock(bool block)
    {
      ContainingWindow.IsHitTestVisible = !block;
    }

    /// <summary>
    /// IsForceClosing is set first so the OnClosing raised by the later Close calls does not
    /// cancel. With contactServer, closing the window is deferred to a graphics-disconnect handler
    /// that sends ExitCommand and disposes the command manager; the three commands queued below
    /// lead toward that disconnect. Local cleanup runs in both cases.
    /// </summary>
    public void ForceClose(bool contactServer, bool shutdownServer)
    {
      IsForceClosing = true;

      if (IsLoaded && GetVisible())
      {
        PerspectiveHandler.SaveDesktopLayout();
      }

      DestroyGraphicsContext();

      if (contactServer)
      {
        // Runs when graphics disconnect: waits for ExitCommand (shutdownServer chooses whether the
        // server stops), disposes the command manager, then closes the host window.
        DesktopApplication.GraphicsDisconnectEventHandler handler = delegate()
        {
          IBridgeCommandManager bridgeCommandManager = mainWindow.CommandManager;
          bridgeCommandManager.RunAndWait(new ExitCommand(shutdownServer));
          ((IDisposable)bridgeCommandManager).Dispose();

          ContainingWindow.Close();
        };

        App.DesktopApplication.GraphicsDisconnectEventHandlers += handler;

        mainWindow.CommandManager.Run(new CloseAllTemporaryViewsCommand());
        mainWindow.CommandManager.Run(new DisposeCommand(false));
        mainWindow.CommandManager.Run(new DisconnectGraphicsCommand());
      }

      // Local cleanup runs without waiting for the queued commands: main window disposal,
      // temporary files, non-modal dialogs, file locks, the documentation server and the
      // application server.
      mainWindow.Dispose();

      App.DesktopApplication.FileManager.RemoveTemporaryFiles();
      mainWindow.DialogViewManager.CloseAllNonModalWindows();
      FileLockManager.CleanUp();
      TomcatLaunchUtil.CloseDocumentationServer();
      WebServerManager.CleanupApplicationServer();

      // if contactServer is false there is no communication at the other end of the CommandManager
      // and the Command.EXIT will never be delivered. The Command.CLOSE command does not
      // work in this case either because the control never receives the command.
      // Thus we must close here as a special case.
      if (!contactServer)
      {
        ContainingWindow.Close();
      }
    }

    public bool getForceClose()
    {
      return IsForceClosing;
    }

    /// <summary>
    /// Closes a secondary window's view only; calling it on the primary throws. Layout is saved,
    /// graphics destroyed, dialogs closed and the main window disposed before the view is marked
    /// force-closing and closed.
    /// </summary>
    public void CloseDesktopWindow()
    {
      if (!mainWindow.IsSecondary)
      {
        throw new Exception("The method 'CloseDesktopWindow()' can only be used to close secondary windows.");
      }

      if (IsLoaded && GetVisible())
      {
        PerspectiveHandler.SaveDesktopLayout();
      }

      DestroyGraphicsContext();

      // make sure there are no modal message boxes etc preventing deleting this window
      mainWindow.DialogViewManager.CloseAllModalDialogs();

      mainWindow.Dispose();

      IsForceClosing = true;

      isClosed = true;
      // Owned windows other than the docking manager's floating windows are closed here.
      foreach (var window in ContainingWindow.OwnedWindows)
      {
        if (!(window is LayoutFloatingWindowControl))
        {
          ((Window)window).Close();
        }
      }

      // The last view in the stack closes the whole host window; otherwise the view only leaves
      // the stack, and OnClosed is called directly because the window's Closed event will not fire
      // for it.
      if (ContainingWindow.WindowStack.Children.Count < 2)
      {
        ContainingWindow.Close();
      }
      else
      {
        ContainingWindow.WindowStack.Children.Remove(this);
        OnClosed(null);
      }
    }

    #endregion IMainWindowView Members

    #region CORE/other control events

    /// <summary>
    /// A user-started close is cancelled and turned into a command: the cannot-exit message while
    /// blocked, CloseActionCommand when several windows exist, or the clientexit action for the
    /// last window. The real close comes later through the force-close paths, where IsForceClosing
    /// lets it pass.
    /// </summary>
    internal void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      if (!IsForceClosing && !mainWindow.CommandManager.IsNull())
      {
        // If no one is currently handling the close, we try
        // to close.
        if (App.DesktopApplication.LicenseServerConnectionLostHandler == null || !App.DesktopApplication.LicenseServerConnectionLostHandler.DialogIsOpen)
        {
          // This may happen if we have more than one window and this is not the last one
          if (mainWindow.IsBlocked() && !App.DesktopApplication.WindowManager.Any(w => w.IsSecondary && ((MainWindowView)w.MainView).IsAboutToClose))
          {
            // The localized text stores line breaks as a literal backslash followed by n, which is
            // turned into real newlines for the message box.
            string msg = FlLocale.getString("Cannot_exit_while_operation_is_in_progress._You_need_to_cancel_the_current_operation_first").Replace("\\n", "\n");
            String title = FlLocale.getString("Cannot_exit", true);
            System.Windows.MessageBox.Show(ContainingWindow, msg, title, MessageBoxButton.OK, MessageBoxImage.Information);
          }
          else
          {
            if (App.DesktopApplication.WindowManager.Count > 1)
            {
              if (mainWindow.IsSecondary)
              {
                mainWindow.TriggerFocusLost();
                IsAboutToClose = true;
              }
              // if we have more than one window, perform Windows|Close instead of File|Exit
              // this can't be done using a Command.RUNACTION, because Command.RUNACTION is not allowed while blocked
              mainWindow.CommandManager.Run(new CloseActionCommand(this));
            }
            else
            {
              mainWindow.CommandManager.Run(new RunActionCommand(mainWindow, "clientexit", null, null, null, null, true, null, false, false));
            }
          }

          // Cancelled in each branch: the close proceeds only after the queued command comes back
          // through a force-close path.
          e.Cancel = true;
        }
      }

      // While the license-server connection-lost dialog is open the close is cancelled and that
      // dialog's exit is clicked on a later dispatcher turn, leaving that dialog's own exit path
      // to close the application.
      if (App.DesktopApplication.LicenseServerConnectionLostHandler != null && App.DesktopApplication.LicenseServerConnectionLostHandler.DialogIsOpen)
      {
        e.Cancel = true;

        // Ask GUI thread to click exit
        GetDispatcher().BeginInvoke(new Action(() => App.DesktopApplication.LicenseServerConnectionLostHandler.ClickExit()));
      }
    }

    /// <summary>
    /// Releases what the view owns: the ribbon manager and each stored desktop view; isClosed makes
    /// IsClosed report true.
    /// </summary>
    internal void OnClosed(EventArgs e)
    {
      isClosed = true;

      RibbonManager.Dispose();

      foreach (DesktopView view in views.Values)
      {
        view.Dispose();
      }
    }

    internal void OnDeactivated(EventArgs e)
    {
      mainWindow.TriggerFocusLost();
    }

    #endregion CORE/other control events

    /// <summary>
    /// True only between a lone Alt press and its release; any matching accelerator clears it, so
    /// F10 key tips appear only for Alt pressed and released alone.
    /// </summary>
    private bool registeredAltDown = false;

    #region CORE/keyboard shortcuts

    /// <summary>
    /// BlockKeyboardShortcuts swallows every key. When the main window is blocked, accelerators
    /// marked worksWhenBlocked still run; keys sent to a hit-testable element pass on unhandled to
    /// that control; everything else is swallowed.
    /// </summary>
    internal void Window_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (mainWindow.BlockKeyboardShortcuts)
      {
        e.Handled = true;
        return;
      }

      if (mainWindow.IsBlocked())
      {
        KeyboardAccelerator keyboardAccelerator = GetKeyboardAccelerator(e, sender is DialogViewWindow);
        if (keyboardAccelerator != null && keyboardAccelerator.worksWhenBlocked)
        {
          // Check if the control is a keyboard accelerator controlled by CORE and if so, pass it on to CORE
          // to make sure it still works to copy even while the application is waiting for user input in a
          // child window.
          HandleKeyboardAccelerator(sender, e);
        }
        else if (sender is FrameworkElement && ((FrameworkElement)sender).IsHitTestVisible)
        {
          return;
        }
        else
        {
          e.Handled = true;
        }
      }
      else
      {
        HandleKeyboardAccelerator(sender, e);
      }
    }

    /// <summary>
    /// Key.System is what WPF reports while Alt is involved, with the real key in SystemKey.
    /// Ctrl+Tab is marked handled on key-up.
    /// </summary>
    internal void Window_PreviewKeyUp(object sender, KeyEventArgs e)
    {
      Key key = e.Key;
      if (key == Key.System)
      {
        key = e.SystemKey;
      }
      int modifiers = KeyStroke.GetCurrentPressedKeyboardModifiers();
      if (Key.Tab == key && modifiers == KeyStroke.CTRL)
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Releasing Alt with no other modifier, after a lone Alt press and while the application menu
    /// is closed, sends F10 to bring up the ribbon key tips; errors from SendWait are ignored.
    /// </summary>
    internal void Window_KeyUp(object sender, KeyEventArgs e)
    {
      Key key = e.Key;
      if (key == Key.System)
      {
        key = e.SystemKey;
      }
      int modifiers = KeyStroke.GetCurrentPressedKeyboardModifiers();
      if (Key.LeftAlt == key && modifiers == KeyStroke.NONE)
      {
        if (registeredAltDown && !Ribbon.ApplicationMenu.IsDropDownOpen)
        {
          // Send an event to WindowsForms to show the accelerator key tips.
          try
          {
            System.Windows.Forms.SendKeys.SendWait("{F10}");
          }
          catch (Exception) { }
          e.Handled = true;
        }
        registeredAltDown = false;
      }
    }

    /// <summary>
    /// Alt alone arms the key-tip logic; Alt+F opens the ribbon application menu directly.
    /// </summary>
    internal void Window_KeyDown(object sender, KeyEventArgs e)
    {
      Key key = e.Key;
      if (key == Key.System)
      {
        key = e.SystemKey;
      }
      int modifiers = KeyStroke.GetCurrentPressedKeyboardModifiers();
      if (Key.LeftAlt == key && modifiers == KeyStroke.ALT)
      {
        registeredAltDown = true;
        e.Handled = true;
      }
      else if (Key.F == key && modifiers == KeyStroke.ALT)
      {
        Ribbon.ApplicationMenu.IsDropDownOpen = true;
        return;
      }
    }

    public void HandleDialogKeypress(object sender, KeyEventArgs e)
    {
      HandleKeyboardAccelerator(sender, e);
    }

    /// <summary>
    /// Keys typed into a ShortcutTextField are not treated as shortcuts. An accelerator with
    /// excluded views is dropped when the dialog's view tag, or the active view ID outside dialogs,
    /// is in that list.
    /// </summary>
    public void HandleKeyboardAccelerator(object sender, KeyEventArgs e)
    {
      if (System.Windows.Input.Keyboard.FocusedElement is ShortcutTextField)
        return;

      bool fromDialog = sender is DialogViewWindow;

      //find accelerator
      KeyboardAccelerator keyboardAccelerator = GetKeyboardAccelerator(e, fromDialog);
      if (keyboardAccelerator != null && keyboardAccelerator.excludedViews != null)
      {
        string viewTag;
        if (fromDialog)
          viewTag = ((DialogViewWindow)sender).ViewTag;
        else
          viewTag = GetActiveView();
        if (keyboardAccelerator.excludedViews.Contains(viewTag))
          return;
      }

      if (HandleFoundAccelerator(keyboardAccelerator))
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Sends the accelerator as a KeyboardAcceleratorCommand and reports true so the key event is
    /// handled. Focus-lost is triggered first so pending widget edits are committed before the
    /// command; the command is marked blocking unless the accelerator works while blocked.
    /// </summary>
    public bool HandleFoundAccelerator(KeyboardAccelerator keyboardAccelerator)
    {

      if (keyboardAccelerator != null && !IsFilteredAccelerator(keyboardAccelerator, keyboardAccelerator.viewTag))
      {
        // if the event raiser is a text widget don't run BEFORE the text widget (change text)
        // this could create a program exit if a Java exception is thrown by the text widget
        mainWindow.TriggerFocusLost(true, isUndoRedo(keyboardAccelerator));
        KeyboardAcceleratorCommand command = new KeyboardAcceleratorCommand(mainWindow, !keyboardAccelerator.worksWhenBlocked);
        command.AddParameter("Keys", keyboardAccelerator.keys);
        command.AddParameter("Platform", keyboardAccelerator.platform);
        command.AddParameter("Context", keyboardAccelerator.context);

        if (keyboardAccelerator.viewTag != null)
        {
          command.AddParameter("ViewTag", keyboardAccelerator.viewTag);
        }
        command.NoSendAfterError(null);
        mainWindow.CommandManager.Run(command);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Check whether the accelerator is a undo or redo key stroke
    /// Note. This method checkes accels stand for CTRL+Z and CTRL+Y, won't cover SHIFT+CTRL+Z on Mac.
    /// </summary>
    /// <param name="accel">The accelerator</param>
    /// <returns>whether is undo or redo</returns>
    private bool isUndoRedo(KeyboardAccelerator accel)
    {
      // Modifiers must equal CTRL exactly, so Ctrl+Z and Ctrl+Y match but Ctrl+Shift+Z does not.
      return (accel.keyStroke.Key == Key.Z || accel.keyStroke.Key == Key.Y) &&
                accel.keyStroke.Modifiers == KeyStroke.CTRL;
    }

    /// <summary>
    /// An accelerator bound to a view, with key value 137, is filtered out unless that view is the
    /// model tree or an editor; the view ID must be registered, since GetStoredView's result is
    /// used directly.
    /// </summary>
    private bool IsFilteredAccelerator(KeyboardAccelerator keyboardAccelerator, string viewId)
    {
      if (viewId != null
          && 137 == keyboardAccelerator.keyStroke.KeyValue
          && !viewId.Equals(GetModelTreeView().ViewID)
          && !GetStoredView(viewId).IsEditor())
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Override accelerators come first: their first entry is returned, but while a dialog is open
    /// only if the event came from inside the topmost dialog. Otherwise, outside dialogs, the
    /// global list for the key is scanned in file order: a context-free entry wins at once, and a
    /// context entry wins only when the event source lies inside the view its context names.
    /// </summary>
    private KeyboardAccelerator GetKeyboardAccelerator(KeyEventArgs e, bool fromDialog)
    {
      int modifiers = KeyStroke.GetCurrentPressedKeyboardModifiers();
      Key key = e.Key;
      if (key == Key.System)
      {
        key = e.SystemKey;
      }

      List<KeyboardAccelerator> accelList;
      if (overrideAccelerators.TryGetValue(KeyStroke.getKeyValue(key, modifiers), out accelList))
      {
        if (accelList.Count > 0)
        {
          if (mainWindow.DialogViewManager.DialogWindowStack.Count > 0)
          {
            DialogViewWindow window = mainWindow.DialogViewManager.Windows[mainWindow.DialogViewManager.DialogWindowStack.Peek()];
            DependencyObject dependencyControl = e.OriginalSource as DependencyObject;
            if (dependencyControl == null || window == null || (!WidgetUtil.IsLogicalChildOf(dependencyControl, window) && !WidgetUtil.IsVisualChildOf(dependencyControl, window)))
            {
              return null;
            }
          }

          return accelList[0];
        }
      }
      else if (!fromDialog) // If from dialog we only want to use overridden accelerators
      {
        PerspectiveType? pt = GetPerspective();
        // Only the method editor perspective skips the global table; a null perspective passes
        // because null != methodeditor is true.
        if (pt != PerspectiveType.methodeditor || pt == null)
        {

          //is it in the accelerator Map?
          if (keyboardAccelerators.TryGetValue(KeyStroke.getKeyValue(key, modifiers), out accelList))
          {
            foreach (KeyboardAccelerator keyboardAcceleratorTest in accelList)
            {
              // Any key pressed while a collapsed ribbon group's drop-down menu is open gets no
              // accelerator at all.
              if (doNotReactToKeyboardShortcuts(e.OriginalSource as FrameworkElement))
              {
                return null;
              }
              if (keyboardAcceleratorTest.context != null)
              {
                DesktopView targetView = null;
                DependencyObject source = e.OriginalSource as DependencyObject;
                if (source != null)
                {
                  // The model tree context also covers the settings and properties views, checked
                  // in that order after the tree itself.
                  if ("modeltreeview".Equals(keyboardAcceleratorTest.context))
                  {
                    //test if focus is in model tree
                    DesktopView modelTreeView = GetModelTreeView();

                    if (modelTreeView != null)
                    {
                      if (WidgetUtil.IsLogicalChildOf(source, modelTreeView.Content) ||
                          WidgetUtil.IsVisualChildOf(source, modelTreeView.Content))
                      {
                        targetView = modelTreeView;
                      }
                    }

                    if (targetView == null)
                    {
                      DesktopView setView = GetStoredView("settings");
                      if (setView != null)
                      {
                        if (WidgetUtil.IsLogicalChildOf(source, setView.Content) ||
                            WidgetUtil.IsVisualChildOf(source, setView.Content))
                        {
                          targetView = setView;
                        }
                      }
                    }

                    if (targetView == null)
                    {
                      DesktopView propView = GetStoredView("properties");
                      if (propView != null)
                      {
                        if (WidgetUtil.IsLogicalChildOf(source, propView.Content) ||
                            WidgetUtil.IsVisualChildOf(source, propView.Content))
                        {
                          targetView = propView;
                        }
                      }
                    }
                  }
                  else if ("canvasview".Equals(keyboardAcceleratorTest.context))
                  {
                    //test if focus is in canvas
                    DesktopView canvasView = GetStoredView("canvasview");

                    if (canvasView != null)
                    {
                      if (WidgetUtil.IsLogicalChildOf(source, canvasView.Content) ||
                          WidgetUtil.IsVisualChildOf(source, canvasView.Content))
                      {
                        targetView = canvasView;
                      }
                    }
                    // The top level widget for windows is not "canvasview" so we need to check these explicitly
                    if (targetView == null)
                    {
                      // Windows created by the application carry IDs starting with "window"; when
                      // the source is inside several, the last one enumerated is kept.
                      IEnumerable<IDesktopView> windowViews = GetViewsStartingWith("window");

                      foreach (DesktopView windowView in windowViews)
                      {
                        if (WidgetUtil.IsLogicalChildOf(source, windowView.Content) ||
                            WidgetUtil.IsVisualChildOf(source, windowView.Content))
                        {
                          targetView = windowView;
                        }
                      }
                    }
                  }
                  else if ("formeditorarea".Equals(keyboardAcceleratorTest.context) ||
                            "methodeditorarea".Equals(keyboardAcceleratorTest.context))
                  {
                    // The editor type follows the context: form editor IDs for "formeditorarea",
                    // method editor IDs otherwise; the first editor containing the source wins.
                    IEnumerable<DesktopView> editors = PerspectiveHandler.CurrentPerspective.GetEditors(
                      "formeditorarea".Equals(keyboardAcceleratorTest.context) ? "application_editor_view_form" : "application_editor_view_method");

                    foreach (DesktopView editor in editors)
                    {
                      if (WidgetUtil.IsLogicalChildOf(source, editor.Content) ||
                          WidgetUtil.IsVisualChildOf(source, editor.Content))
                      {
                        targetView = editor;
                        break;
                      }
                    }
                  }

                  if (targetView == null)
                  {
                    // Generic fallback: the context string is used as a view ID, and only logical
                    // containment is checked here.
                    DesktopView view = GetStoredView(keyboardAcceleratorTest.context);

                    if ((view != null) && (WidgetUtil.IsLogicalChildOf(source, view.Content)))
                    {
                      targetView = view;
                    }
                  }
                }

                if (targetView != null)
                {
                  registeredAltDown = false;
                  // A copy of the accelerator bound to the matched view's ID is returned, so
                  // HandleFoundAccelerator sends the ViewTag and applies the view filter.
                  return new KeyboardAccelerator(keyboardAcceleratorTest, targetView.ViewID);
                }
              }
              else
              {
                registeredAltDown = false;
                // Reset since we got a valid key shortcut. We do not want the Ribbon menu to come up.
                return keyboardAcceleratorTest;
              }
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Walks up from the focused element, jumping from ribbon templated parts to their templated
    /// parent and from menu and gallery items to their parent. At the first RibbonMenuButton it
    /// returns true only when that button's drop-down is open inside a collapsed RibbonGroup whose
    /// drop-down is open; reaching the top returns false.
    /// </summary>
    public static bool doNotReactToKeyboardShortcuts(FrameworkElement control)
    {
      while (control != null)
      {
        if (control is RibbonMenuButton)
        {
          if (((RibbonMenuButton)control).IsDropDownOpen)
          {
            control = control.Parent as FrameworkElement;
            RibbonGroup ribbonGroup = control as RibbonGroup;
            if (ribbonGroup != null && ribbonGroup.IsCollapsed && ribbonGroup.IsDropDownOpen)
            {
              return true;
            }
          }
          return false;
        }
        else if (control is RibbonMenuItem || control is RibbonGalleryItem || control is RibbonGalleryCategory || control is RibbonGallery)
        {
          control = control.Parent as FrameworkElement;
        }
        else if (control.TemplatedParent is RibbonMenuButton
            || control.TemplatedParent is RibbonMenuItem
            || control.TemplatedParent is RibbonGalleryItem
            || control.TemplatedParent is RibbonGalleryCategory
            || control.TemplatedParent is RibbonGallery)
        {
          control = control.TemplatedParent as FrameworkElement;
        }
        else
        {
          control = control.Parent as FrameworkElement;
        }
      }
      return false;
    }

    /// <summary>
    /// Same precedence as GetKeyboardAccelerator without context checks: the whole override list
    /// when present, else the global list unless onlyOverrideAccel is set, else null.
    /// </summary>
    public List<KeyboardAccelerator> TryGetKeyboardAccelerators(Key key, int modifiers, bool onlyOverrideAccel)
    {
      List<KeyboardAccelerator> accelList;
      if (overrideAccelerators.TryGetValue(KeyStroke.getKeyValue(key, modifiers), out accelList))
      {
        if (accelList.Count > 0)
        {
          return accelList;
        }
      }
      else if (!onlyOverrideAccel && keyboardAccelerators.TryGetValue(KeyStroke.getKeyValue(key, modifiers), out accelList))
      {
        return accelList;
      }
      return null;
    }

    #endregion CORE/keyboard shortcuts

    #region IMainWindowView Members

    /// <summary>
    /// Sets the perspective to be used for the current model
    /// </summary>
    /// <param name="perspectiveType">The perspective type (null sets the default perspective)</param>
    public void SetPerspective(PerspectiveType? perspectiveType)
    {
      // Null maps to model_builder through one recursive call, so the handler always receives a
      // concrete type.
      if (perspectiveType == null)
      {
        SetPerspective(PerspectiveType.model_builder);
      }
      else
      {
        PerspectiveHandler.SetPerspective((PerspectiveType)perspectiveType, null, false);
      }
    }

    /// <summary>
    /// Returns the currently selected perspective or 'null' if the current model can't
    /// have a perspective
    /// </summary>
    /// <returns>The perspective type (or null)</returns>
    public PerspectiveType? GetPerspective()
    {
      if (PerspectiveHandler.CurrentPerspective == null)
      {
        return null;
      }

      return PerspectiveHandler.CurrentPerspective.Type;
    }

    public PerspectiveType? GetLastPerspective()
    {
      if (PerspectiveHandler.LastPerspective == null)
      {
        return null;
      }

      return PerspectiveHandler.LastPerspective.Type;
    }

    public IPerspectiveDefinitionContainer GetPerspectiveDefinitionContainer()
    {
      return this.PerspectiveHandler;
    }
    #endregion

    #region IMainWindowView Members

    /// <summary>
    /// Turn on the full window mode to show graphic window only.
    /// </summary>
    public void EnterFullWindowMode()
    {
      // save the current perspective before entering full window perspective,
      // and set the desktop view to be only include graphic window
      PerspectiveHandler.SaveAndSetClientPerspective(PerspectiveType.fullwindow, false);

      // minimize Ribbon
      // Remove mute listener to ensure that no event is fired
      RibbonManager.MuteMinimizeListener(true);
      Ribbon.IsMinimized = true;
      // Now re-enable listener
      RibbonManager.MuteMinimizeListener(false);
      Ribbon.SelectedItem = null;

      // disable qai
      RibbonManager.SetQuickAccessToolBarEnabled(false);

      // hide menu bar
      if (MainMenu.Visibility == Visibility.Visible)
      {
        MainMenu.Visibility = Visibility.Collapsed;
      }

      // hide toolbar
      if (MainToolbar.Visibility == Visibility.Visible)
      {
        MainToolbar.Visibility = Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Find the ribbon tab with the given Name (i.e. CommandName)
    /// </summary>
    /// <param name="findName"></param>
    /// <returns></returns>
    private CsRibbonTab FindRibbonTab(String findName)
    {
      foreach (Object o in Ribbon.Items)
      {
        CsRibbonTab csRibbonTab = o as CsRibbonTab;
        if (csRibbonTab != null)
        {
          String tabName = csRibbonTab.Name;
          if (tabName.Equals(findName))
          {
            return csRibbonTab;
          }
        }
      }
      return null;
    }

    #region IMainWindowView Members

    /// <summary>
    /// Turn off the full window mode to go back to the original perspective
    /// </summary>
    /// <exception cref="ArgumentException">Thrown if newPerspective is PerspectiveType.fullwindow</exception>
    public void LeaveFullWindowMode(PerspectiveType? newPerspective)
    {
      // A null newPerspective returns to the latest perspective used before full window mode.
      if (newPerspective == PerspectiveType.fullwindow)
      {
        throw new ArgumentException("Do not leave full window mode for a new full window.");
      }
      // Update the perspective desktop when leaving full window mode
      PerspectiveHandler.SetPerspectiveWhenLeavingFullWindowMode(newPerspective != null ? (PerspectiveType)newPerspective : PerspectiveHandler.LatestNonFullWindowPerspectiveType);

      if (Ribbon.SelectedValue == null) // test for none of RibbonTabs put to SelectedValue.
      {
        String tabName;
        // Function builder and sequence editor prefer the design home tab; every other value, null
        // included, prefers home_tab. If that tab is hidden or absent, the first visible tab is
        // selected.
        switch (newPerspective)
        {
          case PerspectiveType.functionbuilder:
          case PerspectiveType.sequenceeditor:
            {
              tabName = "design_home_tab";
              break;
            }
          default:
            {
              tabName = "home_tab";
              break;
            }
        }
        // First see if the preferred tab is visible, if not see if any
        // other tab is visible.
        CsRibbonTab RibbonTab = FindRibbonTab(tabName);
        if (RibbonTab != null && RibbonTab.Visibility == Visibility.Visible)
        {
          Ribbon.SelectedItem = RibbonTab;
        }
        else
        {
          foreach (CsRibbonTab tab in Ribbon.Items)
          {
            if (tab.Visibility == Visibility.Visible)
            {
              Ribbon.SelectedItem = tab;
              break;
            }
          }
        }
      }

      // minimize Ribbon, unless the user wants it to be expanded
      // Only collapse if there is at least one non-contextual tab opened
      if (Ribbon.IsMinimized)
      {
        Boolean minimize = Preferences.GetInstance().GetBoolean("general.custom.minimizeribbon");
        minimize |= !this.RibbonManager.HasOpenTabs;
        Ribbon.IsMinimized = minimize;
      }

      // enable menu bar if it is visible
      if ((MainMenu.Visibility == Visibility.Collapsed) && MainMenu.Items.Count > 0)
      {
        MainMenu.Visibility = Visibility.Visible;
      }

      // enable toolbar if it is visible
      if ((MainToolbar.Visibility == Visibility.Collapsed) && MainToolbar.ToolBarPanel.Children.Count > 0)
      {
        MainToolbar.Visibility = Visibility.Visible;
      }

      // enable qai
      RibbonManager.SetQuickAccessToolBarEnabled(true);
    }
    #endregion

    /// <summary>
    /// Moves activation through the perspective's visible views with wrap-around: with 4 views,
    /// next from index 3 goes to 0 and previous from 0 goes to 3. An active view not in the list
    /// (index -1) gives 0 for next and the last view for previous.
    /// </summary>
    public void CycleView(bool next)
    {
      int newActive = 0;
      List<DesktopView> views = this.PerspectiveHandler.CurrentPerspective.GetVisibleViews();
      DesktopView active = this.getActiveView();
      int activeIdx = views.IndexOf(active);

      if (next)
      {
        newActive = (activeIdx + 1) % views.Count;
      }
      else
      {
        if (activeIdx - 1 >= 0)
        {
          newActive = activeIdx - 1;
        }
        else
        {
          newActive = views.Count - 1;
        }
      }

      DesktopView view = views[newActive];
      view.Activate(ShowViewOperation.TOGGLE, null);
    }

    /// <summary>
    /// These layout operations are passed to the current perspective and do nothing when there is
    /// none.
    /// </summary>
    public void MoveViewToView(String viewID, String targetViewID)
    {
      if (this.PerspectiveHandler.CurrentPerspective != null)
      {
        this.PerspectiveHandler.CurrentPerspective.MoveViewToView(viewID, targetViewID);
      }
    }

    public void TileView(String viewID, bool vertical)
    {
      if (this.PerspectiveHandler.CurrentPerspective != null)
      {
        this.PerspectiveHandler.CurrentPerspective.TileView(viewID, vertical);
      }
    }

    public void StackViews(String viewID)
    {
      if (this.PerspectiveHandler.CurrentPerspective != null)
      {
        this.PerspectiveHandler.CurrentPerspective.StackViews(viewID, true);
      }
    }

    public DesktopView getActiveView()
    {
      if (this.PerspectiveHandler.CurrentPerspective != null)
      {
        return this.PerspectiveHandler.CurrentPerspective.GetActiveView();
      }
      return null;
    }

    #endregion IMainWindowView Members

    #region IMainView Members

    /// <summary>
    /// In SINGLE mode the primary window's own main window sets the title on every view in its
    /// stack, a secondary view inside the primary window keeps its title, and a non-primary window
    /// sets its own. The host window caption is then taken from this view's Title.
    /// </summary>
    public void SetTitle(String title)
    {
      switch (App.DesktopApplication.WindowMode)
      {
        case ApplicationWindowMode.SINGLE:
          if (ContainingWindow.IsPrimary)
          {
            if (!mainWindow.IsSecondary)
            {
              foreach (MainWindowView view in ContainingWindow.RibbonWindow.WindowStack.Children)
              {
                view.Title = title;
              }
            }
          }
          else
          {
            Title = title;
          }
          break;
        case ApplicationWindowMode.MULTIPLE:
          Title = title;
          break;
      }

      ContainingWindow.Title = Title;
    }

    public void SetIcon(string icon)
    {
      // The icon image is requested at 32 pixels.
      ContainingWindow.Icon = ControlsUtil.GetImageSource(icon, 32);
    }

    public void ResetDesktop()
    {
      this.PerspectiveHandler.ResetDesktop();
    }

    /// <summary>
    /// Activation, silent hiding and requested closing all look the view up by ID and do nothing
    /// for unknown IDs; CloseView calls HideSilently while RequestClose calls Hide.
    /// </summary>
    public void ActivateView(string viewID, ShowViewOperation operation, FrameworkElement control)
    {
      DesktopView view = (DesktopView)GetView(viewID);
      if (view != null)
      {
        view.Activate(operation, control);
      }
    }

    public void CloseView(string viewID)
    {
      DesktopView view = (DesktopView)GetView(viewID);
      if (view != null)
      {
        view.HideSilently();
      }
    }

    public void RequestClose(string viewID)
    {
      DesktopView view = (DesktopView)GetView(viewID);
      if (view != null)
      {
        view.Hide();
      }
    }

    public IEnumerable<IDesktopView> GetViewsStartingWith(string viewID)
    {

      // The matches are copied with ToArray when enumeration starts, so callers may add or remove
      // views while iterating; null entries are skipped.
      foreach (DesktopView view in views.Values.Where(v => v != null && v.ViewID.StartsWith(viewID)).ToArray())
      {
        yield return view;
      }
    }

    public IDesktopView GetView(string viewID)
    {
      return GetStoredView(viewID);
    }

    /// <summary>
    /// Returns the list of visible views.
    /// </summary>
    /// <returns>Array of desktop views</returns>
    public List<String> GetOpenOptionalViews()
    {
      if (DockingManagerGrid.IsLoaded && PerspectiveHandler.CurrentPerspective != null)
      {
        List<String> viewIDs = new List<string>();
        viewIDs.AddRange(this.PerspectiveHandler.CurrentPerspective.GetOpenOptionalViews());
        return viewIDs;
      }
      // Special case: This is an early init phase and the desktop view has not yet been realized.
      // Answer the views saved from the last session.
      if (File.Exists(this.PerspectiveHandler.desktopPrefsFile))
      {
        return this.PerspectiveHandler.GetOpenViews();
      }
      return null;
    }

    /// <summary>
    /// Every path sends exactly one WidgetDataCommand: the exception message on failure, the editor
    /// list, or an empty list in place of null.
    /// </summary>
    public void HandleOpenEditorsRequest()
    {
      IEnumerable<string> editors = null;
      try
      {
        editors = GetOpenEditors();
      }
      catch (Exception e)
      {
        // Send error message to server side.
        mainWindow.CommandManager.Run(new WidgetDataCommand(mainWindow, null, e.Message));
        return;
      }
      if (editors != null)
      {
        mainWindow.CommandManager.Run(new WidgetDataCommand(mainWindow, editors, null));
      }
      else
      {
        // CORE wants an empty reply rather than no reply
        mainWindow.CommandManager.Run(new WidgetDataCommand(mainWindow, new List<string>(), null));
      }
    }

    /// <summary>
    /// Content IDs of every document in the current docking layout. The query is deferred, so only
    /// the perspective and layout lookups happen during this call; the tree walk runs when the
    /// result is enumerated.
    /// </summary>
    public IEnumerable<string> GetOpenEditors()
    {
      DockingManager dockingManager = PerspectiveHandler.CurrentPerspective.DockingManager;

      return from e in dockingManager.Layout.Descendents().OfType<LayoutDocument>()
             select e.ContentId;
    }

    public List<FrameworkElement> GetBlockingElements()
    {
      List<FrameworkElement> blockers = new List<FrameworkElement>();

      return blockers;
    }

    /// <summary>
    /// Menu and toolbar are appended to the list returned by the ribbon manager.
    /// </summary>
    public List<FrameworkElement> GetBlockingRibbonElements()
    {
      List<FrameworkElement> blockers = RibbonManager.GetBlockingRibbonElements();
      blockers.Add(this.MainMenu);
      blockers.Add(this.MainToolbar);

      return blockers;
    }

    /// <summary>
    /// One entry per stored view, in dictionary order.
    /// </summary>
    public List<FrameworkElement> GetViewPanels()
    {
      List<FrameworkElement> panels = new List<FrameworkElement>();
      foreach (DesktopView view in views.Values)
      {
        panels.Add(view.Content);
      }
      return panels;
    }

    private void StatusBarCancelClick(object sender, RoutedEventArgs e)
    {
      StatusBar.Cancel();
    }

    private void StatusBarGoToViewClick(object sender, RoutedEventArgs e)
    {
      StatusBar.GoToView();
    }

    public void ShowDialog(Window dialog)
    {
      dialog.ShowDialog();
    }

    /// <summary>
    /// Loads the test assembly by reflection and runs RunTests(args, false) on a new thread, so
    /// this returns at once without waiting for the tests.
    /// </summary>
    public void RunTest(string[] args)
    {
      Assembly runnerAssembly = SystemUtil.LoadFrom(SystemUtil.GetTestPath(), "TestCore");
      Type runnerType = runnerAssembly.GetType("TestCore.TestRunner");
      object testRunner = Activator.CreateInstance(runnerType);
      MethodInfo runTestsMethod = runnerType.GetMethod("RunTests");

      ThreadStart ts = delegate()
      {
        runTestsMethod.Invoke(testRunner, new object[] { args, false });
      };
      Thread t = new Thread(ts);
      t.Start();
    }

    /// <summary>
    /// Creates the test runner view from the test assembly when needed, registers it through
    /// MakeDesktopView as non-blocked with a fixed title, then toggles it.
    /// </summary>
    public void StartTestRunner()
    {
      DesktopView view = GetStoredView("TestRunner");

      if (view == null)
      {
        Assembly testUiAssembly = SystemUtil.LoadFrom(SystemUtil.GetTestPath(), "TestCore");
        Type testRunnerViewType = testUiAssembly.GetType("TestCore.Gui.TestRunnerView");
        FrameworkElement testRunnerViewControl = Activator.CreateInstance(testRunnerViewType, this) as FrameworkElement;

        view = MakeDesktopView("testrunner", WidgetUtil.WidgetBlockingMethod.NON_BLOCKED.ToString(), testRunnerViewControl) as DesktopView;
        view.Title = "Test Runner";

      }
      view.Show(ShowViewOperation.TOGGLE);
    }

    // Tooltips in branches need to be hidden in a special case when clicking
    // in the model tree. Otherwise the application will crash.
    private void ToolTip_ToolTipOpening(object sender, ToolTipEventArgs e)
    {
      MultiTreeViewItem treeViewItem = ControlsUtil.VisualUpwardSearch<MultiTreeViewItem>(e.OriginalSource as DependencyObject) as IxteTia.Controls.MultiTreeViewItem;
      if (treeViewItem != null)
      {
        TreeViewItemModel treeViewItemModel = treeViewItem.DataContext as TreeViewItemModel;
        if (treeViewItemModel != null)
        {
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Reads keys_&lt;window type&gt;.xml from the resources root, with the type lowercased, so a
    /// type "Main" reads keys_main.xml. On the first failure the keys are unpacked from the
    /// resources archive and the read is retried once; a second failure or a nonzero unpack code
    /// throws.
    /// </summary>
    private void ReadAccelerators()
    {
      string accelFileName = SystemUtil.GetResourcesRoot() + "\\keys_" + mainWindow.WindowType.ToLowerInvariant() + ".xml";
      Uri uri = new Uri(accelFileName, UriKind.Absolute);
      for (int i = 0; i < 2; ++i)
      {
        try
        {
          using (XmlReader reader = XmlReader.Create(uri.ToString()))
          {
            while (reader.Read())
            {
              if (reader.NodeType == XmlNodeType.Element && reader.Name == "Shortcut")
              {
                String shortcutString = reader.GetAttribute("keys");
                String platform = reader.GetAttribute("platform");
                String context = reader.GetAttribute("context");
                String whenBlocked = reader.GetAttribute("worksWhenBlocked");
                // Only the exact value "true" enables an accelerator while blocked; a missing
                // attribute or any other value leaves it off.
                bool worksWhenBlocked = "true".Equals(whenBlocked);

                string[] excludedViews = null;
                string excludedViewsString = reader.GetAttribute("excludedviews");
                if (excludedViewsString != null)
                {
                  // A list such as "a, b" becomes ["a", "b"]; without the attribute no views are
                  // excluded.
                  excludedViews = excludedViewsString.Split(',').Select(s => s.Trim()).ToArray();
                }

                if (shortcutString != null)
                {
                  // Shortcuts with no keys attribute, or with a platform other than WINDOWS, are
                  // skipped.
                  if ((platform == null) || "WINDOWS".Equals(platform))
                  {
                    KeyStroke keyStroke = new KeyStroke(shortcutString);
                    KeyboardAccelerator keyboardAccelerator =
                        new KeyboardAccelerator(keyStroke, shortcutString, context, platform, worksWhenBlocked, excludedViews);
                    //each key value can have multiple accelerators, store them all
                    List<KeyboardAccelerator> keyboardAccelList = null;
                    if (!keyboardAccelerators.TryGetValue(keyStroke.KeyValue, out keyboardAccelList))
                    {
                      keyboardAccelList = new List<KeyboardAccelerator>();
                      keyboardAccelerators.Add(keyStroke.KeyValue, keyboardAccelList);
                    }
                    keyboardAccelList.Add(keyboardAccelerator);
                  }
                }
              }
            }
          }
          // Leaves the retry loop after a successful read, so the unpack step runs only when the
          // first read fails.
          break;
        }
        catch (Exception)
        {
          if (i == 0)
          {
            // We first to failed, so try to unpack keys file and try again
            String csRoot = SystemUtil.GetCsRoot();
            String scriptsArchiveName = csRoot + "/plugins/com.rennetor.resources_1.0.0.jar";
            String resourcesRoot = SystemUtil.GetResourcesRoot();
            int errCode = ResourceUnpacker.CopyFromArchive(scriptsArchiveName, resourcesRoot, "keys", 0);
            if (errCode != 0)
            {
              throw new CsException("Error when unpacking resources. Error code: " + errCode);
            }
          }
          else
          {
            throw new CsException("Could not read key shortcut files");
          }
        }
      }
    }

    /// <summary>
    /// This function checks if this accelerator is among the accelerators overridden for the current dialog
    /// </summary>
    /// <param name="nAction"></param>
    /// <returns></returns>
    internal bool hasGlobalAccelerator(NAction nAction)
    {
      List<KeyboardAccelerator> accList = null;
      keyboardAccelerators.TryGetValue(nAction.Accelerator, out accList);
      if (accList != null)
      {
        return accList.Select(a => a).Where(a => a != null && (a.context == null || a.context.Length == 0)).Count() > 0;
      }
      else
        return false;
    }

    /// <summary>
    /// Replaces all overrides: the table is cleared first, so an empty list restores normal global
    /// handling. Overrides carry no context or platform, and each works while blocked only if its
    /// exact string is also in worksWhenBlockedAccels.
    /// </summary>
    public void SetOverrideKeyboardAccelerators(List<string> overrideAccels, List<string> worksWhenBlockedAccels, string viewTag)
    {
      overrideAcceleratorsViewTag = viewTag;

      overrideAccelerators.Clear();
      if (overrideAccels.Count > 0)
      {
        foreach (string keys in overrideAccels)
        {
          string keyStrokeString = keys;
          KeyStroke keyStroke = new KeyStroke(keyStrokeString);
          KeyboardAccelerator keyboardAccelerator =
              new KeyboardAccelerator(keyStroke, keyStrokeString, null, null, worksWhenBlockedAccels.Contains(keys), null);
          //each key value can have multiple accelerators, store them all
          List<KeyboardAccelerator> keyboardAccelList = null;
          if (!overrideAccelerators.TryGetValue(keyStroke.KeyValue, out keyboardAccelList))
          {
            keyboardAccelList = new List<KeyboardAccelerator>();
            overrideAccelerators.Add(keyStroke.KeyValue, keyboardAccelList);
          }
          keyboardAccelList.Add(keyboardAccelerator);
        }
      }
    }

    /// <summary>
    /// The canvas Name is set to the path tag and its Tag to a WidgetPath, identifying the canvas
    /// as a widget.
    /// </summary>
    public void SetMainCanvasProperties(string targetAxis, string viewTag, string widgetTag, string pathTag)
    {
      SolnoRen.Canvas3D mainCanvas = this.mainWindow.ViewManager.GetMainCanvas();

      mainCanvas.TargetAxis = targetAxis;
      mainCanvas.Name = pathTag;
      mainCanvas.Tag = new WidgetPath(viewTag, widgetTag, pathTag);
    }

    /// <summary>
    /// A canvas view marked by DestroyGraphicsContext gets its grid rebuilt before the new graphics
    /// context is created.
    /// </summary>
    public void CreateGraphicsContext()
    {
      DesktopView canvasView = GetStoredView("canvasview");
      if (canvasView != null && canvasView.NeedRecreate)
      {
        canvasView.RecreateGrid();
      }
      this.mainWindow.ViewManager.GetMainCanvas().CreateGraphicsContext();
    }

    /// <summary>
    /// Disposes the main canvas and marks the canvas view for recreation, then has the main window
    /// dispose canvases in every stored view.
    /// </summary>
    public void DestroyGraphicsContext()
    {
      SolnoRen.Canvas3D mainCanvas = mainWindow.ViewManager.GetMainCanvas();
      if (mainCanvas != null)
      {
        mainCanvas.Dispose();
        DesktopView canvasView = GetStoredView("canvasview");
        if (canvasView != null)
          canvasView.NeedRecreate = true;
      }
      // closing all windows makes things simpler - nothing to do, since they will ask to be recreated as needed
      foreach (DesktopView view in this.views.Values)
      {
        this.mainWindow.DisposeCanvases(view, null);
      }
    }

    public bool IsCadWindowView()
    {
      return false;
    }

    public void InitExternalBridge()
    {
      // Only used by CAD client
    }
    public IControl GetFocusControl()
    {
      return focusControl;
    }

    /* QUICK ACCESS CODE */
    /// <summary>
    /// Checks the NRibbon to determine if it is to display a ribbon or a traditional menu bar
    /// and toolbar
    /// </summary>
    /// <param name="ribbon"></param>
    /// <returns></returns>
    private bool IsRibbon(NRibbon ribbon)
    {
      if (ribbon != null && !ribbon.ShowStandardMenus)
      {
        if (ribbon.Tabs != null)
        {
          foreach (NMenu menuEntry in ribbon.Tabs)
          {
            if (menuEntry.IsTargetGUI())
            {
              if (menuEntry.Tag != null && menuEntry.Tag.StartsWith("application_menu%"))
              {
                // This is a traditional menu entry tag
                return false;
              }
              else if (menuEntry.Tag != null && menuEntry.Tag.StartsWith("application_toolbar"))
              {
                // This is a traditional toolbar entry tag
                return false;
              }
              else if (menuEntry.Tag != null && menuEntry.Tag.StartsWith("application_filemenu"))
              {
                // This is a ribbon menu entry tag
                return true;
              }
              else if (menuEntry.Tag != null && menuEntry.Tag.StartsWith("application_tab%"))
              {
                // This is a ribbon tab entry tag
                return true;
              }
            }
          }
        }
        return false;
      }
      return true;
    }

    public void StoreCurrentRibbonTab()
    {
      this.RibbonManager.StoreCurrentSelection();
    }

    public void RestoreCurrentRibbonTab()
    {
      this.RibbonManager.RestoreCurrentSelection();
    }

    public void UpdateRibbonIcon(FrameworkElement control, String icon)
    {
      RibbonManager.UpdateIcon(control, icon);
    }

    /// <summary>
    /// Routes a control name by prefix, with or without the WIDGET context prefix: toolbar names
    /// are searched in the toolbar's logical tree, menu names in the menu's, anything else goes to
    /// the ribbon manager.
    /// </summary>
    public FrameworkElement GetRibbonControl(String name)
    {
      if (name.StartsWith(NAction.ActionContextType.WIDGET.ToString() + "application_toolbar")
          || name.StartsWith("application_toolbar"))
      {
        if (MainToolbar != null)
        {
          return LogicalTreeHelper.FindLogicalNode(MainToolbar, name) as FrameworkElement;
        }
        else
        {
          return null;
        }
      }
      else
      {
        // Drops the trailing % so the prefix test uses "application_menu" and also matches a name
        // such as "application_menu%file".
        String menuTag = "application_menu%".Substring(0, "application_menu%".Length - 1);
        if (name.StartsWith(NAction.ActionContextType.WIDGET.ToString() + menuTag) || name.StartsWith(menuTag))
        {
          if (MainMenu != null)
          {
            return LogicalTreeHelper.FindLogicalNode(MainMenu, name) as FrameworkElement;
          }
          else
          {
            return null;
          }
        }
        else
        {
          return this.RibbonManager.GetControl(name);
        }
      }
    }

    public void SelectRibbonTab(String name)
    {
      this.RibbonManager.SelectRibbonTab(name);
    }

    /// <summary>
    /// The argument must be an NMainWindow. Ribbon mode clears and hides the classic menu and
    /// toolbar, then fills the ribbon. Menu mode collapses and clears the ribbon, with HasOpenTabs
    /// false so later calls keep it minimized, then builds menu items and the toolbar from tabs
    /// whose contextual tab is "mainmenu".
    /// </summary>
    public void FillRibbon(Object nmw)
    {
      RibbonManager.EnsureQuickAccessCreated();
      NMainWindow nMainWindow = nmw as NMainWindow;
      if (IsRibbon(nMainWindow.Ribbon))
      {
        RibbonManager.ensureApplicationMenuCreated(false);
        MenuToolbarGrid.Visibility = Visibility.Collapsed;
        MainMenu.Items.Clear();
        MainMenu.Visibility = Visibility.Collapsed;
        MainToolbar.ToolBarPanel.Children.Clear();
        MainToolbar.Visibility = Visibility.Collapsed;

        RibbonManager.FillRibbon(nMainWindow.Ribbon);
      }
      else
      {
        RibbonManager.ensureApplicationMenuCreated(true);
        Ribbon.ApplicationMenu.Visibility = Visibility.Collapsed;
        // Remove mute listener to ensure that no event is fired
        RibbonManager.MuteMinimizeListener(true);
        Ribbon.IsMinimized = true;
        // Now re-enable listener
        RibbonManager.MuteMinimizeListener(false);

        Ribbon.Items.Clear();
        RibbonManager.HasOpenTabs = false;
        Ribbon.HelpPaneContent = null;

        MenuToolbarGrid.Visibility = Visibility.Visible;
        MainMenu.Visibility = Visibility.Visible;
        MainToolbar.Visibility = Visibility.Visible;
        MainMenu.Items.Clear();
        MainToolbar.ToolBarPanel.Children.Clear();

        foreach (NMenu menu in nMainWindow.Ribbon.Tabs)
        {
          if (menu.IsTargetGUI())
          {
            if ("mainmenu".Equals(menu.ContextualTab) && menu.Tag != null && menu.Tag.StartsWith("application_menu%"))
            {
              System.Windows.Controls.MenuItem mi = new System.Windows.Controls.MenuItem();
              mi.Header = menu.Text;
              mi.Style = null;
              // Menu items are tagged with a WidgetPath using the fixed view tag
              // "maincoretoolbar", the same one passed to AddMenuItems below.
              mi.Tag = new WidgetPath("maincoretoolbar", menu.Tag, menu.Tag);
              mi.Name = WidgetUtil.GetWidgetName(menu.Tag);
              MainMenu.Items.Add(mi);

              WidgetUtil.AddMenuItems(mainWindow, menu, mi, "maincoretoolbar", false);
              mi.IsEnabled = menu.IsEnabled;
              if (menu.IsVisible)
              {
                mi.Visibility = Visibility.Visible;
              }
              else
              {
                mi.Visibility = Visibility.Collapsed;
              }
            }
            else if ("mainmenu".Equals(menu.ContextualTab) && menu.Tag != null && menu.Tag.Equals("application_toolbar"))
            {
              NWidgetToWpf nWidgetToWpf = new NWidgetToWpf(mainWindow, null, null, null, false);
              nWidgetToWpf.FillToolbar(MainToolbar, menu);
            }
          }
        }
      }
    }

    public void SetQuickAccessMenuItemEnable(FrameworkElement control, bool enabled)
    {
      RibbonManager.SetQuickAccessMenuItemEnable(control, enabled);
    }

    public void UpdateRibbonQuickAccessToolbar(Object o)
    {
      RibbonManager.CreateQuickAccessToolBar((NMenu)(o));
      this.RibbonManager.ResetQuickAccessToolBarEnabled();
    }

    public void UpdateRibbonQuickAccessPosition(bool above)
    {
      RibbonManager.UpdateQuickAccessPosition(above);
    }

    /// <summary>
    /// Minimizing is applied unconditionally; expanding only when tabs are open and the perspective
    /// is not full window.
    /// </summary>
    public void UpdateRibbonMinimize(bool minimized)
    {
      // Only allow to expand the ribbon when there are tabs available
      if (minimized || (this.RibbonManager.HasOpenTabs && !IsFullWindowPerspective()))
      {
        RibbonManager.UpdateRibbonMinimize(minimized);
      }
    }

    /// <summary>
    /// A view sharing the primary window in SINGLE mode is shown by switching the stack, with the
    /// stored desktop size ignored on load; other views show their own host window. The
    /// DesktopCommand is sent whether or not anything was shown.
    /// </summary>
    public void PostApplicationStartup(bool shareWithPrimary, bool show)
    {
      if (show)
      {
        if (shareWithPrimary && App.DesktopApplication.WindowMode == ApplicationWindowMode.SINGLE)
        {
          PerspectiveHandler.IgnoreDeskopSizeOnLoad = PerspectiveHandler.DesktopSizeLoad.IGNORE;
          SetVisible(true);
        }
        else
        {
          ContainingWindow.Show();
        }
      }
      mainWindow.CommandManager.Run(new DesktopCommand(mainWindow));
    }

    public bool IsFullWindowPerspective()
    {
      PerspectiveType? perspectiveType = GetPerspective();
      return (perspectiveType == PerspectiveType.fullwindow && perspectiveType != null);
    }

    /* QUICK ACCESS CODE END */


    public void SetFallbackFocus()
    {
      IDesktopView targetView = GetStoredView("modeltree");

      if (!IsFullWindowPerspective() && targetView != null &&
          targetView.GetMainGrid() != null && targetView.IsViewVisible())
      {
        GetStoredView("modeltree").SetFocus();
      }
    }

    public void SetIsRecordingCode(bool isRecordingCode)
    {
      if (this.PerspectiveHandler.CurrentPerspective != null)
      {
        this.PerspectiveHandler.CurrentPerspective.SetIsRecordingCode(isRecordingCode);
      }
    }

    /// <summary>
    /// Sets a one-shot permission on the ribbon manager for its next contextual tab switch.
    /// </summary>
    public void AllowNextContextualTabSwitch()
    {
      RibbonManager.AllowNextContextualTabSwitch = true;
    }

    #endregion 

  }
}
