/*
 * Tracks license-server connection events and drives a modal view that offers to save or exit
 * while the license is unavailable. LOST and EXPIRED open the view. REESTABLISHED closes it and
 * resumes work, unless a save is running, in which case resuming waits for SAVEDONE or
 * SAVEABORTED. The saveInProgress and connReestablished flags carry that state between events, and
 * a non-null view means the dialog is open.
 */
using Rennetor.Command;
using Rennetor.NData;
using RallaVik;
using IxteTia.Bridge;
using System;
using System.Windows;

namespace IxteTia.Util {
    public class LicenseServerConnectionLostHandler {

        private LicenseServerConnectionLostView view;
        private bool saveInProgress;
        private bool connReestablished;

        internal bool DialogIsOpen {
            get { return (view != null); }            
        }
        
        internal void HandleLicenseServerConnection(NLicenseConnection licenseConnection) {

            var eventType = licenseConnection.GetEventType();
            switch(eventType) 
            {
                case NLicenseConnection.EventType.EXPIRED:
                case NLicenseConnection.EventType.LOST:
                        connReestablished = false;
                        var isRunning = licenseConnection.RunningOther || licenseConnection.RunningSelf;
                        // Saving is offered only when no other task is running and there is either
                        // a recovery or no task of its own. For example, LOST with RunningSelf
                        // true and HasRecovery false gives LOST_NO_SAVE, and RunningOther alone
                        // also forces a no-save view.
                        var canSaveAndExit = (licenseConnection.HasRecovery || !licenseConnection.RunningSelf) && !licenseConnection.RunningOther;
                        var viewType = eventType == NLicenseConnection.EventType.LOST ?
                                                        canSaveAndExit ? LicenseServerConnectionLostView.Type.LOST :
                                                                         LicenseServerConnectionLostView.Type.LOST_NO_SAVE :
                                                        canSaveAndExit ? LicenseServerConnectionLostView.Type.EXPIRED :
                                                                         LicenseServerConnectionLostView.Type.EXPIRED_NO_SAVE;
                        view = new LicenseServerConnectionLostView(viewType);
                        var mainWindow = findMainwindow();
                        // Disables the view and marks the save in progress, then runs the save
                        // command. Completion arrives later as a SAVEDONE or SAVEABORTED event.
                        view.SaveHandler = () => {
                            view.SetEnabled(false);
                            saveInProgress = true;
                            App.DesktopApplication.CommandManager.Run(new SaveOnLicenseConnectionLostCommand(mainWindow, !isRunning));
                        };
                        // Asks for confirmation with No as the default; only a Yes answer forces
                        // the program to quit.
                        view.ExitHandler = () => {
                            var saveWarnResult = MessageBox.Show(view, FlLocale.getString("Unsaved_changes_will_be_lost_if_exiting_the_program_Do_you_want_to_exit"),
                                                                       FlLocale.getString(view.TitleText, true), MessageBoxButton.YesNo,
                                                                       MessageBoxImage.None, MessageBoxResult.No);
                            if (saveWarnResult == MessageBoxResult.Yes) {
                                forceQuit();
                            }
                        };
                        view.SetEnabled(true);
                        view.Owner = mainWindow.MainView.GetOwner();
                        // ShowDialog is queued with BeginInvoke, so this handler returns before
                        // the modal dialog starts blocking.
                        mainWindow.MainView.GetDispatcher().BeginInvoke(new Action(() => mainWindow.MainView.ShowDialog(view)));
                break;
      
                case NLicenseConnection.EventType.REESTABLISHED:
                    // If the connection returns mid-save, it is only recorded here; the save
                    // outcome decides what happens next. Otherwise the view closes and work
                    // resumes without a message.
                    if (saveInProgress) {
                        connReestablished = true;
                        return;
                    }
                    resumeAction(false);
                break;

                // SAVEDONE re-enables the view. Only if the connection came back during the save
                // does it close the view, show the notice and resume.
                case NLicenseConnection.EventType.SAVEDONE:
                    saveInProgress = false;
                    view.SetEnabled(true);
                    if (connReestablished) {                        
                        resumeAction(true);
                        connReestablished = false;
                    }
                break;

                // If the save is aborted while the connection has returned, work resumes. If the
                // connection is still down, the program is force-quit.
                case NLicenseConnection.EventType.SAVEABORTED:
                    saveInProgress = false;
                    if (connReestablished) {
                        view.SetEnabled(true);
                        resumeAction(true);
                        connReestablished = false;
                    } else {
                        forceQuit();
                    }
                break;
            }            
        }

        /// <summary>
        /// Simulates a click by raising ClickEvent on the view's button, which runs the same
        /// handler as a real click. ClickSave and ClickExit both need an open view.
        /// </summary>
        public void ClickSave() {
            view.Save.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
        }

        public void ClickExit() {
            view.Exit.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
        }

        /// <summary>
        /// Starts from the top-most window. If that window's XTag is "runapplication", the first
        /// other visible window is used instead; if none exists, the top-most window is kept.
        /// </summary>
        private MainWindow findMainwindow() {
            
            var mainWindow = App.DesktopApplication.WindowManager.GetTopMostWindow();
            if ("runapplication" == mainWindow.XTag) {
                foreach (MainWindow wnd in App.DesktopApplication.WindowManager) {
                    if (wnd != mainWindow && wnd.MainView.GetVisible()) {
                        mainWindow = wnd;
                        break;
                    }
                }
            }
            
            return mainWindow;
        }

        /// <summary>
        /// Closes and clears the view, optionally shows a notice, then runs the resume command with
        /// the command manager's session token.
        /// </summary>
        private void resumeAction(bool showMsg) {            
            view.ForceClose();
            view = null;
            if (showMsg) {
                MessageBox.Show(FlLocale.getString("The_connection_to_the_license_server_has_been_reestablished"),
                          FlLocale.getString("Connection_reestablished", true), MessageBoxButton.OK);
            }
            App.DesktopApplication.CommandManager.Run(new ResumeLicenseConnReestCommand(App.DesktopApplication.CommandManager.SessionToken));      
        }

        /// <summary>
        /// An application client force-closes only the window that findMainwindow picks; otherwise
        /// every desktop window is closed.
        /// </summary>
        private void forceQuit() {
            view.ForceClose();
            view = null;
            if (SystemUtil.IsApplicationClient()) {
                var mainWindow = findMainwindow();
                mainWindow.MainView.ForceClose(true, true);
            } else {
                App.DesktopApplication.CloseAllWindows();
            }

        }
    }
}
