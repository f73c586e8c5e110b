/*
 * Hosts MainWindowView children in WindowStack and treats the first visible one, or else the first
 * child, as the active view. Key events, closing, closed and deactivation notifications, and
 * minimize commands caught by a Win32 message hook are passed to that view, and F1 opens its help.
 * The template's PART_Icon image gets a small margin while the window is maximized.
 */
using System.Windows;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;
using System;
using System.ComponentModel;
using RallaVik;
using System.Windows.Controls;

namespace IxteTia.ControlsImpl
{
  /// <summary>
  /// Interaction logic for MainRibbonWindow.xaml
  /// </summary>
  public partial class MainRibbonWindow : RibbonWindow
  {
    private System.Windows.Controls.Image titleIcon;
    public const int SC_MINIMIZE = 0xF020;
    public const int WM_SYSCOMMAND = 274;

    public MainRibbonWindow()
    {
      InitializeComponent();

      // Each handler reads ActiveWindow when the event fires, so showing a different child
      // redirects input without re-subscribing; nothing is forwarded when the stack is empty.
      PreviewKeyDown += (s, e) => ActiveWindow?.Window_PreviewKeyDown(s, e);
      PreviewKeyUp += (s, e) => ActiveWindow?.Window_PreviewKeyUp(s, e);
      KeyDown += (s, e) => ActiveWindow?.Window_KeyDown(s, e);
      KeyUp += (s, e) => ActiveWindow?.Window_KeyUp(s, e);

      StateChanged += (s,e) => 
        {
          // titleIcon is null until OnApplyTemplate runs, and stays null if the template has no
          // Image named PART_Icon.
          if (titleIcon != null)
          {
            if (WindowState == WindowState.Maximized)
            {
              titleIcon.Margin = new Thickness(5, 4, 0, 0);
            }
            else
            {
              titleIcon.Margin = new Thickness(0);
            }
          }
        };
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      titleIcon = this.Template.FindName("PART_Icon", this) as System.Windows.Controls.Image;
    }

    public MainWindowView ActiveWindow
    {
      get
      {
        foreach (MainWindowView element in WindowStack.Children)
        {
          if (element.Visibility == Visibility.Visible)
          {
            return element;
          }
        }
        return WindowStack.Children.Count > 0 ? WindowStack.Children[0] as MainWindowView : null;
      }
    }
    protected override void OnSourceInitialized(EventArgs e)
    {
      base.OnSourceInitialized(e);
      (PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource)?.AddHook(WndProc);
    }

    private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
      if (msg == WM_SYSCOMMAND)
      {
        // Windows uses the low four bits of a system command's wParam internally, so they are
        // masked off before comparing with SC_MINIMIZE.
        var command = wParam.ToInt32() & 0xfff0;

        if (command == SC_MINIMIZE)
        {
          ActiveWindow?.mainWindow.TriggerFocusLost();
        }
      }

      // handled stays false, so the minimize still goes through default processing after the
      // focus-lost notification.
      return IntPtr.Zero;
    }

    
    public bool IsPrimary
    {
      get
      {
        foreach (MainWindowView element in WindowStack.Children)
        {
          if (!element.mainWindow.IsSecondary)
          {
            return true;
          }
        }
        return false;
      }
    }

    private void RibbonWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }


    private void RibbonWindow_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key.Equals(Key.F1))
      {
        if (MainWindowView.doNotReactToKeyboardShortcuts(e.OriginalSource as FrameworkElement))
        {
          return;
        }

        MainWindowView activeWindow = ActiveWindow;
        if (activeWindow != null)
        {
          MainWindow mainWindow = activeWindow.mainWindow;
          // Ctrl+F1 opens the help desk even while the main window is blocked; plain F1 asks for
          // context help only when it is not blocked.
          if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
          {
            mainWindow.HelpManager.ShowHelpDesk();
          }
          else if (!mainWindow.IsBlocked())
          {
            mainWindow.HelpManager.GetContextHelp(false);
          }
        }
      }
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);

       ActiveWindow?.OnClosing(e);
    }

    protected override void OnClosed(EventArgs e)
    {
      base.OnClosed(e);

       ActiveWindow?.OnClosed(e);
    }

    protected override void OnDeactivated(System.EventArgs e)
    {
       ActiveWindow?.OnDeactivated(e);
    }
  }
}
