/*
 * A WPF dialog for one view of a MainWindow. After loading, it tracks which monitor it mostly
 * covers and caps its maximum size to that monitor's working area. It focuses an optional default
 * widget and sends ViewShownCommand at most once. Two independent flags, Block and fake-modal
 * blocking, control the panel, and widgets are re-enabled only when neither is set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Rennetor.Command;
using MineLia;
using MineLia.Util;
using IxteTia.Bridge;
using IxteTia.Controls;
using Microsoft.Win32;
using System.Windows.Interop;
using Forms = System.Windows.Forms;

namespace IxteTia
{
  public partial class DialogViewWindow : Window,ICanvasCacheContainer
  {
    private readonly MainWindow mainWindow;
    private System.Windows.Threading.DispatcherTimer disableTimer;
    private volatile bool blocked;
    private CanvasCache canvasCache;
    private Forms.Screen currScreen = Forms.Screen.PrimaryScreen;
    private bool documentation;
    private bool hasSentOnShow = false;
    private bool runPostShowBlocking;
    /// <summary>
    /// Only has an effect through the fake-modal methods, which act only when IsFakeModal is true.
    /// </summary>
    private volatile bool fakeModalBlocked = false;

    public string ViewTag { get; private set;}
    public string ViewContainer { get; private set; }
    public bool IsBlocked { get { return this.blocked; }}
    public string DefaultFocusedWidget { get; set; }
    public bool IsClosed { get; private set; }
    public bool IsFakeModal { get; set; }
    public bool FakeModalBlocked { get { return IsFakeModal && fakeModalBlocked; } }

    /// <summary>
    /// hasSentOnShow starts as !runPostShow, so when runPostShow is false no ViewShownCommand is
    /// ever sent.
    /// </summary>
    public DialogViewWindow(MainWindow mainWindow, string viewTag, string viewContainer, bool showInTaskbar, bool documentation, bool runPostShow, bool runPostShowBlocking)
    {
      InitializeComponent();
      this.hasSentOnShow = !runPostShow;
      this.runPostShowBlocking = runPostShowBlocking;
      this.mainWindow = mainWindow;
      this.Owner = mainWindow.MainView.GetOwner();
      this.ViewTag = viewTag;
      this.ViewContainer = viewContainer;
      this.documentation = documentation;
      this.ShowInTaskbar = showInTaskbar;
      this.disableTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal);
      // Applies the second blocking step only if still blocked when the 1500 ms tick arrives. The
      // timer stops after one tick, so it fires at most once per start.
      this.disableTimer.Tick += (s, e1) =>
                                  {
                                    if (this.blocked)
                                    {
                                      WidgetUtil.SetBlocking(this.ViewPanel, false, true, false, true);
                                    }
                                    this.disableTimer.Stop();
                                  };
      this.disableTimer.Interval = System.TimeSpan.FromMilliseconds(1500);
      this.PreviewKeyDown += (s, e) => mainWindow.MainView.HandleDialogKeypress(s, e);
      Loaded += DialogViewWindow_Loaded;
    }
    private void DialogViewWindow_LocationChanged(Object sender, EventArgs e)
    {
      // A null result (no overlapping screen) keeps the previous screen, and max size is
      // recomputed only when the screen actually changes.
      var screen = this.getScreen(new Rect(this.Left, this.Top, this.ActualWidth, this.ActualHeight));
      if (screen != null)
      {
        if (screen != currScreen)
        {
          this.currScreen = screen;
          updateMaxSize();
        }
      }
    }
    private void DialogViewWindow_StateChanged(Object sender, EventArgs e)
    {
      if (this.WindowState == System.Windows.WindowState.Maximized)
      {
        // Clearing the caps lets a maximized window fill the screen; restoring the window
        // reapplies them.
        ClearValue(MaxHeightProperty);
        ClearValue(MaxWidthProperty);
      }
      else
      {
        updateMaxSize();
      }
    }
    private void updateMaxSize()
    {
      if (this.currScreen != null)
      {
        var size = getMaximizedSize(this.currScreen);
        MaxHeight = size.Height;
        MaxWidth = size.Width;
      }
    }
    private void DialogViewWindow_Loaded(object s, RoutedEventArgs e)
    {
      this.currScreen = this.getScreen(new Rect(this.Left, this.Top, this.ActualWidth, this.ActualHeight));
      updateMaxSize();
      // Detaches itself so it runs once. Location and state tracking begin only after the first
      // size caps are set.
      this.Loaded -= DialogViewWindow_Loaded;
      LocationChanged += DialogViewWindow_LocationChanged;
      StateChanged += DialogViewWindow_StateChanged;
      var id = this.DefaultFocusedWidget;
      if (id != null)
      {
        var c = mainWindow.ViewManager.GetLogicalControl(id, this.ViewContainer);
        if (c != null)
        {
          c.Focus();
          if (c is TextBox)
          {
            ((TextBox)c).SelectAll();
          }
          else if (c is NonGrowingTextBox)
          {
            ((NonGrowingTextBox)c).TextField.SelectAll();
          }
        }
      }


      // Amend location to have whole window visible.
      if (currScreen != null)
      {
        // Converts the working-area corner from device pixels to WPF units. Only the top edge is
        // pulled back onto the screen.
        var dpiTransform = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice;
        var tl = dpiTransform.Transform(new Point(this.currScreen.WorkingArea.Left, this.currScreen.WorkingArea.Top));

        if (this.Top < tl.Y)
        {
          this.Top = tl.Y;
        }
      }

      if (!this.hasSentOnShow)
      {
        this.mainWindow.CommandManager.Run((new ViewShownCommand(this.mainWindow, this.ViewTag, this.runPostShowBlocking)));
      }
      this.hasSentOnShow = true;
    }

    public void Block(bool block)
    {
      this.blocked = block;
      // The panel is enabled only when neither this block nor fake-modal blocking is active.
      // Block(true) also starts the delayed second step.
      WidgetUtil.SetBlocking(this.ViewPanel, !block && !this.fakeModalBlocked, false, true, true);
      if (block)
      {
        if (!this.disableTimer.IsEnabled)
        {
          this.disableTimer.Start();
        }
      }
      else
      {
        if (this.disableTimer.IsEnabled)
        {
          this.disableTimer.Stop();
        }
        WidgetUtil.SetBlocking(this.ViewPanel, !this.fakeModalBlocked, true, true, true);
      }
    }
    /// <summary>
    /// Converts the working area from device pixels to device-independent units; at 150% scaling,
    /// 2880×1560 becomes 1920×1040.
    /// </summary>
    internal Size getMaximizedSize(System.Windows.Forms.Screen screen)
    {
      var dpiTransform = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice;
      System.Windows.Size size = (System.Windows.Size)dpiTransform.Transform(new System.Windows.Vector(
        (double)screen.WorkingArea.Width,
        (double)screen.WorkingArea.Height));

      return size;
    }
    /// <summary>
    /// Picks the screen covering the largest fraction of bounds. For a 1000×500 window with 600 px
    /// on the left screen and 400 px on the right, the fractions are 0.6 and 0.4, so the left
    /// screen wins. A tie keeps the earlier screen, and no overlap returns null.
    /// </summary>
    internal Forms.Screen getScreen(Rect bounds)
    {
      var boundsArea = bounds.Width * bounds.Height;
      Forms.Screen screen = null;
      var largestIntersectionPercentage = 0.0;
      foreach (Forms.Screen s in Forms.Screen.AllScreens)
      {
        var xOverlap = Math.Min(s.Bounds.X + s.Bounds.Width, bounds.Left + bounds.Width) - Math.Max(s.Bounds.X, bounds.Left);
        var yOverlap = Math.Min(s.Bounds.Y + s.Bounds.Height, bounds.Top + bounds.Height) - Math.Max(s.Bounds.Y, bounds.Top);
        if (xOverlap > 0 && yOverlap > 0)
        {
          var o = xOverlap * yOverlap;
          var p = o / boundsArea;
          if (p > largestIntersectionPercentage)
          {
            screen = s;
            largestIntersectionPercentage = p;
          }
        }
      }
      return screen;
    }
    public void CloseDialogViewWindow()
    {
      this.Close();
    }

    public void ShowDialogViewWindow()
    {
      // WPF does not reopen a closed window, so this call does nothing once OnClosed has run.
      if (!this.IsClosed)
      {
        this.mainWindow.MainView.ShowDialog(this);
      }
    }
    public void ShowDialogAsWindow()
    {
      // Documentation dialogs are resizable, sized to min(1200, screen width − 50) by min(1000,
      // screen height − 50); on a 1366×768 screen that gives 1200×718.
      if (this.documentation)
      {
        ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip;
        SizeToContent = System.Windows.SizeToContent.Manual;
        Width = Math.Min(1200, SystemParameters.PrimaryScreenWidth - 50);
        Height = Math.Min(1000, SystemParameters.PrimaryScreenHeight - 50);
      }
      else
      {
        ResizeMode = System.Windows.ResizeMode.NoResize;
      }
      this.Show();
    }
    public CanvasCache GetCanvasCache()
    {
      if (canvasCache == null)
      {
        this.canvasCache = new CanvasCache(); 
      }
      return canvasCache;    
    }
    protected override void OnClosed(EventArgs e)
    {
      base.OnClosed(e);
      this.IsClosed = true;
      // The canvas cache is created lazily, so canvases are disposed only if one was made.
      if (this.canvasCache != null)
      {
        this.canvasCache.DisposeCanvases();
      }
      WidgetUtil.DisposeWebBrowsers(this);

    }

    internal void TriggerFocusLost()
    {
      WidgetUtil.TriggerFocusLost(focusControl, true);
    }

    internal void EngageFakeModalBlock()
    {
      if(IsFakeModal)
      {
        this.fakeModalBlocked = true;
        WidgetUtil.SetBlocking(this.ViewPanel, false, true, true, true);
      }
    }

    internal void DisengageFakeModalBlock()
    {
      if (IsFakeModal)
      {
        this.fakeModalBlocked = false;
        // Widgets are re-enabled only if the normal Block is not also active.
        WidgetUtil.SetBlocking(this.ViewPanel, !this.blocked, true, true, true);
      }
    }
  }
}
