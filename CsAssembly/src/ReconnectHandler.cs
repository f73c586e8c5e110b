using System;
using System.Windows.Threading;
using Rennetor.Communication;

namespace IxteTia
{
    /// <summary>
    /// Reconnects a window whose connection to a remote server was lost: the lost manager is
    /// closed and the same server is tried again with the same login, the stale session handed
    /// on. If that fails, the reconnect dialog lets the user retry, or quit.
    /// </summary>
    public class ReconnectHandler : ILostConnectionListener
    {
        private readonly MainWindow mainWindow;
        private readonly string host;
        private readonly string port;
        private readonly string basePath;
        private readonly bool encryption;
        private readonly string user;
        private readonly string passwordHash;
        private readonly string sessionToken;

        public ReconnectHandler(MainWindow mainWindow, string host, string port, string basePath, bool encryption,
            string user, string passwordHash, string sessionToken)
        {
            this.mainWindow = mainWindow;
            this.host = host;
            this.port = port;
            this.basePath = basePath;
            this.encryption = encryption;
            this.user = user;
            this.passwordHash = passwordHash;
            this.sessionToken = sessionToken;
        }

        public void OnLostConnection(IBridgeCommandManager commandManager)
        {
            mainWindow.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                commandManager.Dispose();
                mainWindow.CommandManager = new NullBridgeCommandManager();
                ConnectWindow window = ConnectWindow.CreateReconnectWindow(mainWindow, sessionToken);
                window.SetInitialSettings(host, port, basePath, user, encryption);
                window.Owner = mainWindow.MainView.GetOwner();
                window.ExitOnCancel = true;
                try
                {
                    window.Connect(host, port, basePath, encryption, user, passwordHash, null);
                }
                catch (Exception exception)
                {
                    App.ShowErrorDialog(exception);
                }
                if (mainWindow.CommandManager.IsNull())
                {
                    mainWindow.MainView.ShowDialog(window);
                }
            }));
        }
    }
}
