/*
 * Drives the main window's status area: server and client memory labels, connection label, mouse
 * info, progress bar, taskbar secondary progress, and the cancel and progress-view buttons. Update
 * stores the progress and view-button flags that ShowProgress and HideProgress read later, so a
 * progress display reflects the most recent Update. An optional overrider supplies the progress
 * value and takes over cancel clicks. ShowProgress clears the operational-cancel flag that Cancel
 * passes on to the progress command.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Rennetor.Command;
using RallaVik;
using BridgeCommand = Rennetor.Command.BridgeCommand;
using IxteTia.Bridge;
using MineLia.Controls;
using MineLia.Data;
using IxteTia.Controls;
using static RallaVik.ViewUtil;

namespace IxteTia.ControlsImpl
{
    public class StatusBar : IStatusBar, IStatusBarBase
    {
        private readonly MainWindowView mainView;
        private readonly MainWindow mainWindow;

        /// <summary>
        /// Last icon name applied, so SetCancel reloads the image only when the name changes.
        /// </summary>
        private string CancelIcon;
        /// <summary>
        /// ShowProgress resets this to false, so SetOperationalCancelButton must be called after
        /// each ShowProgress for Cancel to pass true.
        /// </summary>
        private bool OperationalCancelButton;

        private IStatusBarOverrider overrider;

        private bool ProgressEnabled;
        private bool ProgressViewButtonEnabled;

        /// <summary>
        /// When set, SetCancel and HideProgress keep the cancel button visible regardless of their
        /// own inputs.
        /// </summary>
        private bool Attachable;

        public StatusBar(MainWindowView view, MainWindow mainWindow)
        {
            this.mainView = view;
            this.mainWindow = mainWindow;
            this.mainView.ProgressViewButton.Content = WidgetUtil.GetImage("window_progress.png");
        }

        public void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip)
        {
            // Hidden rather than Collapsed keeps the button's layout space when it is not shown.
            mainView.CancelButton.Visibility = visible || this.Attachable ? Visibility.Visible : Visibility.Hidden;
            mainView.CancelButton.IsEnabled = enabled;        
            mainView.CancelButton.ToolTip = cancelTooltip;
            mainView.ProgressViewButton.ToolTip = progressTooltip;
            if (icon != this.CancelIcon)
            {
                mainView.CancelButton.Content = WidgetUtil.GetImage(icon);
                this.CancelIcon = icon;
            }
        }

        public void ShowProgress(int work)
        {            
            // A registered overrider's value replaces the caller's work argument.
            if(this.overrider != null)
            {
                work = this.overrider.GetProgress();
            }

            mainView.CancelButton.Visibility = Visibility.Visible;
            mainView.ProgressViewButton.Visibility = this.ProgressViewButtonEnabled ? Visibility.Visible : Visibility.Collapsed;            
            mainView.Progress.Visibility = Visibility.Visible;
            mainView.Progress.Value = work;
            
            var window = mainView.ContainingWindow;
            if (ProgressEnabled)
            {
                // Work is scaled by 0.01, so 45 becomes 0.45 for the taskbar.
                mainView.TaskBarProgress.SetSecondaryProgress(0.01 * work);
            }
            else
            {
                mainView.TaskBarProgress.HideSecondaryProgress();
            }
            
            this.OperationalCancelButton = false;
        }

        public void ProgressMessage(string message)
        {
            // An empty message clears the tooltip instead of showing an empty one.
            mainView.Progress.ToolTip = "".Equals(message) ? null : message;
        }

        public void HideProgress()
        {
            mainView.CancelButton.Visibility = this.Attachable ? Visibility.Visible : Visibility.Hidden;
            // If the view button is enabled it is only Hidden, keeping its space; otherwise it is
            // Collapsed.
            mainView.ProgressViewButton.Visibility = this.ProgressViewButtonEnabled ? Visibility.Hidden : Visibility.Collapsed;
            mainView.Progress.Visibility = Visibility.Hidden;
            mainView.TaskBarProgress.HideSecondaryProgress();
        }

        public void Update(StatusBarData data)
        {
            // Without server memory data nothing changes, including the progress flags kept from
            // the previous call.
            if (data.ServerMemory != null)
            {
                var manager = this.mainWindow.CommandManager;
                // Client memory and the host label are only shown when the manager and all three
                // connection parts exist.
                var connectionInfoEnabled =
                manager != null && manager.Host != null && manager.Port != null && manager.BasePath != null;

                var showConnectionInfo = data.ShowConnection;
                var showMemory = data.ShowMemory;
                var showProgress = data.ShowProgress;
                var showMouseInfo = data.ShowMouseInfo;
                ProgressEnabled = showProgress;
                // The view button is never enabled unless progress itself is shown.
                ProgressViewButtonEnabled = data.ShowProgress && data.ShowProgressViewButton;
                var isVisible = showConnectionInfo || showMemory || showProgress;
                mainView.StatusBarGrid.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
                mainView.ClientMemory.Visibility = connectionInfoEnabled && showMemory
                    ? Visibility.Visible : Visibility.Collapsed;
                mainView.ServerPort.Visibility = connectionInfoEnabled && showConnectionInfo
                    ? Visibility.Visible : Visibility.Collapsed;
                mainView.ServerMemory.Visibility = showMemory ? Visibility.Visible : Visibility.Collapsed;
                mainView.MouseInfo.Visibility = showMouseInfo ? Visibility.Visible : Visibility.Collapsed;

                // Needs at least two entries in ServerMemory.
                var text = data.ServerMemory[0] + " | " + data.ServerMemory[1];
                if (connectionInfoEnabled)
                {
                    mainView.ServerPort.Content =
                        manager.Host + " : " + manager.Port + manager.BasePath;

                    if (data.UpdateClientMemory)
                    {
                        var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                        // Integer division by 1048576 gives whole mebibytes, e.g. 157286400 bytes
                        // shows as 150 MB.
                        var privateMemory = currentProcess.PrivateMemorySize64 / 1048576;
                        mainView.ClientMemory.Content = data.ClientString + ": " + privateMemory + " MB";
                    }

                    // The server prefix is added only when connection info is available.
                    text = data.ServerString + ": " + text;
                }
                mainView.ServerMemory.Content = text;
                
                mainView.ServerMemory.ToolTip = data.ServerMemoryTooltip;
            }
        }

        public void SetOverrider(IStatusBarOverrider overrider)
        {
            this.overrider = overrider;
        }

        public void Cancel()
        {
            if(this.overrider != null)
            {
                this.overrider.CancelButtonClicked();
            }
            else
            {
                // Without an overrider the cancel runs as a ProgressCommand carrying the current
                // operational-cancel flag.
                mainWindow.CommandManager.Run(new ProgressCommand(mainWindow, true, -1, this.OperationalCancelButton));
            }
        }

        public void GoToView()
        {
            // The progress view must already be stored under this key, since its ViewID is read
            // directly.
            var storedView = mainView.GetStoredView("progress");
            this.mainView.ActivateView(storedView.ViewID, ShowViewOperation.ATTACH, null);
        }

        public void SetOperationalCancelButton(bool operationalCancelButton)
        {
            this.OperationalCancelButton = operationalCancelButton;
        }

        public void SetAttachEnabled(bool attachable)
        {
            this.Attachable = attachable;
        }

        public void SetMouseInfoMessage(string message)
        {
            mainView.MouseInfo.Content = message;
        }
    }
}
