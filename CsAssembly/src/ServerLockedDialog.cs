using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using RallaVik;

namespace IxteTia
{
    /// <summary>
    /// Shown while another session holds the server's lock: it names the host and user of that
    /// session and stays open until the lock is released (ForceClose).
    /// </summary>
    public class ServerLockedDialog : Window
    {
        private bool forced;

        public ServerLockedDialog()
        {
            Title = FlLocale.getString("Server_is_busy");
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            HostName = new TextBlock();
            UserName = new TextBlock();
            StackPanel panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = FlLocale.getString("The_server_is_locked_by_another_session") });
            panel.Children.Add(HostName);
            panel.Children.Add(UserName);
            Content = panel;
        }

        public TextBlock HostName { get; private set; }

        public TextBlock UserName { get; private set; }

        public MainWindow MainWindow { get; set; }

        public void ForceClose()
        {
            forced = true;
            Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = !forced;
            base.OnClosing(e);
        }
    }
}
