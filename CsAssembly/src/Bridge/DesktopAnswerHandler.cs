namespace IxteTia.Bridge
{
    using System.Collections.Concurrent;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Threading;
    using System.Collections.Generic;
    using System.Linq;
    using Rennetor;
    using Rennetor.Command;
    using Rennetor.Communication;
    using Rennetor.Logging;
    using Rennetor.NData;
    using RallaVik;
    using Xceed.Wpf.AvalonDock.Layout;
    using IxteTia.Util;
    using MineLia;
    using IxteTia.Controls;
    using XFiles = IxteTia.XFiles;

    /** This class handles responses from the server from command jobs that run in the system. **/
    public class DesktopAnswerHandler : ICommandAnswerHandler
    {
        public DesktopApplication desktopApp { get; protected set; }

        /// <summary>
        /// Answers waiting to be applied on the dispatcher thread; filled from any thread by
        /// QueueAnswer and drained by processAnswerQueue.
        /// </summary>
        private ConcurrentQueue<CommandAnswer> answerQueue = new ConcurrentQueue<CommandAnswer>();

        public DesktopAnswerHandler(DesktopApplication desktopApp) : base()
        {
            this.desktopApp = desktopApp;
        }

        /// <summary>
        /// Only answers that carry GUI data are queued, and of those only ones without a command
        /// type or ones the server sent as a GUI command. Anything else never reaches the queue, so
        /// processAnswerQueue will ignore it.
        /// </summary>
        public void QueueAnswer(CommandAnswer data)
        {
            // HasGUIData is a string, so the comparison is against the literal "True"; any other
            // text, including null, counts as no GUI data.
            if (data.HasGUIData == "True")
            {
                if (data.CommandType == null || 
                    data.ServerCommand() == ServerCommandType.GUI)
                {
                    answerQueue.Enqueue(data);
                }
            }
        }

        public void HandleConnection(CommandAnswer answer)
        {
            // The renderer event factory is set on every connection answer, before any event data
            // can be handled.
            NRendererEvent.factory = RendererEventFactory.GetInstance();
            // An empty session token switches the application to a command manager that does not
            // talk to the server.
            if (answer.SessionToken == "")
            {
                desktopApp.CommandManager = new NullBridgeCommandManager();
            }
        }

        public void HandleLowPriorityError(BridgeCommand command, Exception exception)
        {
            // We don't want to block command that might be in the queue
            if (System.Threading.Thread.CurrentThread != desktopApp.WindowManager.GetDispatcher().Thread)
            {
                desktopApp.WindowManager.GetDispatcher().BeginInvoke((System.Action)(() =>
                {
                    App.ShowErrorDialog(exception);
                }));
            }
            else
            {
                App.ShowErrorDialog(exception);
            }
        }

        /// <exception cref="Exception">an error occurs while handling event data</exception>
        public void HandleEventData(BridgeCommand command, CommandAnswer data)
        {
            // Only the literal "False" returns early here; a null or other value still goes on to
            // the queue.
            if (data.HasGUIData == "False")
            {
                // Keep GUI separate from event data handling
                return;
            }

            // Queue processing touches windows, so it always runs on the dispatcher thread; from
            // other threads it is posted, not waited for.
            if (System.Threading.Thread.CurrentThread != desktopApp.WindowManager.GetDispatcher().Thread)
            {
                desktopApp.WindowManager.GetDispatcher().BeginInvoke((System.Action)(() =>
                {
                    processAnswerQueue(data);
                }));
            }
            else
            {
                processAnswerQueue(data);
            }
        }

        /// <summary>
        /// Answers from server may arrive in random order - sort them out so that the GUI will handle them
        /// in the right sequence as possible. Queued answers are handled in order, up to and including
        /// the given answer.
        /// </summary>
        private void processAnswerQueue(CommandAnswer data)
        {
            // An answer that was never queued, or was already drained by an earlier call, is
            // skipped entirely. Answers queued before it are applied first, in arrival order, so
            // an earlier GUI command is never applied after a later one.
            if (answerQueue.Contains(data))
            {
                CommandAnswer queuedAnswer = null;
                // Dequeueing stops at the given answer; anything queued after it stays for a later
                // call.
                while (answerQueue.TryDequeue(out queuedAnswer))
                {
                    // Apply changes to top of stack (GUI) first
                    doHandleEventData(queuedAnswer);
                    if (queuedAnswer == data)
                    {
                        break;
                    }
                }
            }
        }

        /// <exception cref="Exception">an error occurs while handling event data</exception>
        private void doHandleEventData(CommandAnswer data)
        {
            if (data != null)
            {
                TimerGroup g = new TimerGroup("DesktopAnswerHandler.doHandleEventData");
                try
                {
                    if (data.SingleDesktop == "True")
                    {
                        desktopApp.WindowMode = ApplicationWindowMode.SINGLE;
                    }

                    // Retagging must come before the window loops below, which look windows up by
                    // the server tag.
                    if (data.InitialDesktopTag != null)
                    {
                        // Client tag is initialized to server tag (N1)...this needs to be changed (maintains reference)
                        desktopApp.WindowManager.ReTag(data.InitialClientDesktopTag, data.InitialDesktopTag, data.XTag);
                    }

                    // New windows are created before ApplyChanges so the changes for that window
                    // find it through HasWindow.
                    if (data.NewWindow != null)
                    {
                        // Transfer data to correct window
                        foreach (NMainWindow windowData in data.MainWindows)
                        {
                            if (data.NewWindow.WindowTag == windowData.Tag)
                            {
                                if (data.NewWindow.WindowClientTag != null)
                                {
                                    // A new desktop was created by a client (other than this client) - we need to retag it
                                    desktopApp.WindowManager.ReTag(data.NewWindow.WindowClientTag, data.NewWindow.WindowTag, data.XTag);
                                }
                                else
                                {
                                    // Otherwise - this may or may not be a new desktop - it could be a reserved secondary desktop - 
                                    // if so, NewWindow is with windowData.Tag equals false
                                    g.Start("NewWindow");
                                    desktopApp.NewWindow(data.NewWindow, windowData.SecondaryWindow, windowData.WindowType);
                                    g.StopLast();
                                }
                            }
                        }
                    }

                    // Windows not known to the window manager are skipped; windows flagged for
                    // closing get no changes, since they are closed at the end.
                    foreach (NMainWindow windowData in data.MainWindows)
                    {
                        if (desktopApp.WindowManager.HasWindow(windowData.Tag))
                        {
                            MainWindow mainWindow = desktopApp.WindowManager.GetWindow(windowData.Tag);
                            if (!windowData.CloseDesktop)
                            {
                                // A close request will be handled separately
                                g.Start("ApplyChanges");
                                mainWindow.ApplyChanges(windowData); // Must do this on desktop active thread
                                g.StopLast();
                            }
                        }
                    }

                    // A ConflictRefreshCommand is run only for windows whose model tag is listed
                    // in RefreshDueToConflicts; a null list refreshes none.
                    foreach (MainWindow window in desktopApp.WindowManager)
                    {
                        if (data.RefreshDueToConflicts != null && data.RefreshDueToConflicts.Contains(window.ModelBuilder.ModelTag))
                        {
                            window.CommandManager.Run(new ConflictRefreshCommand(window));
                        }
                    }

                    desktopApp.ApplyChanges(data);

                    if (data.NewWindow != null)
                    {
                        var newWindow = desktopApp.WindowManager.GetWindow(data.NewWindow.WindowTag);
                        g.Start("PostStartup");
                        // The second argument is true only when this client created the window,
                        // that is when there is no client tag to retag.
                        newWindow.MainView.PostApplicationStartup(data.NewWindow.ShareWithPrimary, data.NewWindow.WindowClientTag == null);
                        g.StopLast();
                    }
                    // Remove closed windows (this may close down the entire application!)
                    handleCloseDesktops(data, true);
                    handleCloseDesktops(data, false);
                }
                finally
                {
                    // Runs even when applying changes throws, so the timing log is written for
                    // every batch.
                    g.Stop(); // Clear for next batch of events
                    TimerUtil.GetInstance().UpdateLog(g, "\n");
                }
            }
        }

        /// <exception cref="Exception">an error occurs while handling close of desktops</exception>
        private void handleCloseDesktops(CommandAnswer data, bool secondaryWindows)
        {
            foreach (NMainWindow windowData in data.MainWindows)
            {
                if (desktopApp.WindowManager.HasWindow(windowData.Tag))
                {
                    MainWindow mainWindow = desktopApp.WindowManager.GetWindow(windowData.Tag);
                    if (windowData.CloseDesktop)
                    {
                        if (windowData.SecondaryWindow == secondaryWindows)
                        {
                            // The count is read on each pass, so after earlier removals in this
                            // loop the last remaining window closes the application instead of
                            // just itself.
                            if (desktopApp.WindowManager.Count == 1)
                            {
                                // No other desktops - close the application
                                mainWindow.MainView.ForceClose(true, data.ShutdownServer);
                            }
                            else
                            {
                                // The window is removed from the manager before it is closed so
                                // the count above stays correct for later windows.
                                desktopApp.WindowManager.RemoveWindow(mainWindow.Tag);
                                mainWindow.MainView.CloseDesktopWindow();
                            }
                        }
                    }
                }
            }
        }

        /// <exception cref="Exception">client-initiated commands cause an error</exception>
        public void HandleServerCommand(CommandAnswer data)
        {
            switch (data.ServerCommand())
            {
                case ServerCommandType.GUI:
                    // GUI answers were queued by QueueAnswer, so they are applied through the
                    // queue on the dispatcher thread.
                    desktopApp.WindowManager.GetDispatcher().BeginInvoke((System.Action)(() =>
                    {
                        processAnswerQueue(data);
                    }));
                    break;
                case ServerCommandType.BACKGROUND:
                    // BACKGROUND answers skip the queue and are applied on a background worker
                    // thread. Other command types are ignored.
                    var worker = new BackgroundWorker();
                    worker.DoWork += (s, e) =>
                    {
                        doHandleEventData(data);
                    };
                    worker.RunWorkerAsync();
                    break;
            }
        }

        /// <summary>
        /// The conflict list is not read; every open window is refreshed.
        /// </summary>
        public void HandleConflict(List<NConflict> conflicts)
        {
            // We don't know, which windows are impacted by these conflicts, so we need to just refresh the whole GUI
            foreach (MainWindow window in desktopApp.WindowManager)
            {
                window.CommandManager.Run(new ConflictRefreshCommand(window));
            }
        }

        public void HandleServerLocked(BridgeCommand command, NServerLockedInfo lockedInfo, bool runAndWait)
        {
            // If our own session holds the lock, waiting would never end, so it is reported as an
            // error instead.
            if (lockedInfo.Session == desktopApp.CommandManager.SessionToken)
            {
                throw new Exception("Server is locked while trying to run command " + command.CommandName + ".\n\n" + command.ToCommandString() + "\nBlocking command:" + lockedInfo.RunningCommand);
            }
            else
            {
                desktopApp.WindowManager.GetDispatcher().BeginInvoke((System.Action)(() =>
                {
                    // The progress display is stopped so the locked dialog is not hidden behind
                    // it.
                    SeparateThreadProgressHandler.StopProgress();
                    MainWindow window = desktopApp.WindowManager.GetTopMostWindow();
                    var dialog = new ServerLockedDialog();
                    dialog.HostName.Text = lockedInfo.HostName;
                    dialog.UserName.Text = lockedInfo.UserName;
                    dialog.MainWindow = window;
                    // The dialog is only owned by a visible window; otherwise it is centred on
                    // screen.
                    if (window != null && window.MainView.GetOwner().IsVisible)
                    {
                        dialog.Owner = window.MainView.GetOwner();
                    }
                    else
                    {
                        dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    }
                    // Polling starts before ShowDialog because ShowDialog does not return until
                    // the dialog closes.
                    HandleServerLock(command, runAndWait, dialog);
                    if (window != null)
                    {
                        window.MainView.ShowDialog(dialog);
                    }
                    else
                    {
                        dialog.ShowDialog();
                    }
                }));
            }
        }

        /// <summary>
        /// Polls the server once per second on a worker thread until the lock is gone, then closes
        /// the dialog on the UI thread. The command is resent only when the caller is not waiting
        /// for it itself.
        /// </summary>
        private void HandleServerLock(BridgeCommand command, bool runAndWait, ServerLockedDialog window)
        {
            bool isBlocked = true;
            var worker = new BackgroundWorker();
            worker.DoWork += (s, e) =>
            {
                while (isBlocked)
                {
                    // server is blocked - let the user know
                    System.Threading.Thread.Sleep(1000);
                    isBlocked = desktopApp.CommandManager.IsServerLocked();
                }
            };
            worker.RunWorkerCompleted += (s, e) =>
            {
                window.ForceClose();
                command.AfterServerBusyHook();

                if (!runAndWait)
                {
                    desktopApp.CommandManager.Run(command);
                }
            };
            worker.RunWorkerAsync();
        }
    }
}
