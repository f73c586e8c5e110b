/*
 * Window told which of four license problems occurred; it shows matching localized title, message
 * and info text and hides the Save button or progress element as that kind requires. Button clicks
 * call SaveHandler and ExitHandler, which must be assigned beforehand. The user cannot close it:
 * the system menu is stripped on load and closing is cancelled until ForceClose is called.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using RallaVik;
using static IxteTia.LicenseServerConnectionLostView;

namespace IxteTia
{
  /// <summary>
  /// Interaction logic for LicenseServerConnectionLostView.xaml
  /// </summary>
  public partial class LicenseServerConnectionLostView : Window
  {
    private const int GWL_STYLE = -16;
    private const int WS_SYSMENU = 0x80000;

    [DllImport("user32.dll", SetLastError = true, EntryPoint = "GetWindowLong")]
    private static extern int GetWindowLong(System.IntPtr hWnd, int nIndex);

    [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
    private static extern int SetWindowLong(
        System.IntPtr hWnd,
        int nIndex,
        int dwNewLong);

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      var hwnd = new WindowInteropHelper(this).Handle;
      // Clearing WS_SYSMENU from the window style removes the title-bar system menu and its close
      // button; the handle exists by the time Loaded fires.
      SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
    }

    public System.Action SaveHandler { get; set; }
    public System.Action ExitHandler { get; set; }

    public enum Type
    {
      LOST,
      LOST_NO_SAVE,
      EXPIRED,
      EXPIRED_NO_SAVE
    }

    internal string TitleText
    {
      get
      {
        // Lost and expired kinds share one key each whatever their save ability; only InfoText
        // tells the save variants apart.
        switch (type)
        {
          case Type.LOST:
          case Type.LOST_NO_SAVE:
            return "Connection_lost";

          case Type.EXPIRED:
          case Type.EXPIRED_NO_SAVE:
            return "License_expired";
        }

        return "";
      }
    }

    private string MessageText
    {
      get
      {
        switch (type)
        {
          case Type.LOST:
          case Type.LOST_NO_SAVE:
            return "Lost_connection_to_the_license_server";

          case Type.EXPIRED:
          case Type.EXPIRED_NO_SAVE:
            return "License_has_expired";
        }

        return "";
      }
    }

    private string InfoText
    {
      get
      {
        switch (type)
        {
          case Type.LOST:
            return "Lost_connection_to_license_server_can_save_info_message";
          case Type.LOST_NO_SAVE:
            return "Lost_connection_to_license_server_info_message";

          case Type.EXPIRED:
            return "License_expired_can_save_info_message";
          case Type.EXPIRED_NO_SAVE:
            return "License_expired_info_message";
        }

        return "";
      }
    }

    private Type type;

    public LicenseServerConnectionLostView(Type type)
    {
      InitializeComponent();

      // type is stored before the texts are set because the text properties read it.
      this.type = type;

      Title = FlLocale.getString(TitleText, true);
      Message.Text = FlLocale.getString(MessageText);
      Info.Text = FlLocale.getString(InfoText);
      Save.Content = FlLocale.getString("Save_and_exit...", true);
      Exit.Content = FlLocale.getString("Exit", true);

      // LOST keeps Save and Progress visible, LOST_NO_SAVE hides Save, EXPIRED hides Progress and
      // EXPIRED_NO_SAVE hides both.
      switch (type)
      {
        case Type.LOST_NO_SAVE:
          Save.Visibility = Visibility.Collapsed;
          break;

        case Type.EXPIRED_NO_SAVE:
          Save.Visibility = Visibility.Collapsed;
          Progress.Visibility = Visibility.Collapsed;
          break;

        case Type.EXPIRED:
          Progress.Visibility = Visibility.Collapsed;
          break;
      }
    }

    internal void SetEnabled(bool enabled)
    {
      Save.IsEnabled = enabled;
      Exit.IsEnabled = enabled;
    }

    private void Save_Click(object sender, RoutedEventArgs e)
    {
      SaveHandler();
    }

    private void Exit_Click(object sender, RoutedEventArgs e)
    {
      ExitHandler();
    }

    bool allowClose = false;

    internal void ForceClose()
    {
      // The flag is set before Close because OnClosing cancels any close while it is false.
      allowClose = true;
      Close();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      // Closing handlers raised by the base call run before Cancel is forced, so they cannot
      // override it; Alt+F4 and other close requests are refused.
      base.OnClosing(e);
      if (!allowClose)
      {
        e.Cancel = true;
      }
    }
  }
}
