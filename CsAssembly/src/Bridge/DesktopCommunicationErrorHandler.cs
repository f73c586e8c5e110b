/*
 * Reacts to communication failures for a main window. An expired license shows a dialog and then
 * closes all windows. A communication exception is logged and then shown as an error dialog on the
 * window's dispatcher. A command answer exception is thrown again.
 */
namespace IxteTia.Bridge
{
    using System.Windows.Threading;
    using System;
    using System.Security.Cryptography;

    using Rennetor.Communication;
    using Rennetor.Command;
    using IxteTia.Controls;
    using IxteTia.Util;

    public class DesktopCommunicationErrorHandler : ICommunicationErrorHandler
    {
        public MainWindow mainWindow { get; protected set; }

        public DesktopApplication desktopApp { get; protected set; }

        public DesktopCommunicationErrorHandler(MainWindow mainWindow, DesktopApplication desktopApp)
        {
            this.mainWindow = mainWindow;
            this.desktopApp = desktopApp;
        }

        public void HandleLicenseExpired(string url)
        {
            DialogUtil.ShowLicenseExpiredDialog(url);
            App.DesktopApplication.CloseAllWindows();
        }

        public void HandleCommunicationException(Exception ex)
        {
            Rennetor.Logging.Logger.Log(ex.Message);

            // Invoke waits until the dialog call has run on the window's thread before this method
            // returns.
            mainWindow.Dispatcher.Invoke((System.Action)(() => 
            {
                App.ShowErrorDialog(ex);
            }));
        }

        /// <exception cref="Exception">an error occurs handling the command</exception>
        public void HandleCommandAnswerException(BridgeCommand command, Exception ex)
        {
            // For a null or non-API command handled off the dispatcher thread, the exception is
            // thrown inside the dispatcher callback instead, and this method returns without
            // throwing. In every other case it throws on the calling thread.
            if (command == null || !command.IsAPICommand())
            {
                if (System.Threading.Thread.CurrentThread != desktopApp.WindowManager.GetDispatcher().Thread)
                {
                    desktopApp.WindowManager.GetDispatcher().BeginInvoke((System.Action)(() => 
                    {
                        throw ex;
                    }));
                    return;
                }
            }
            throw ex;
        }
    }
}
