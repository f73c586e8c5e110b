using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MineLia
{
    /// <summary>
    /// A busy indicator that runs on a thread of its own, so that it keeps moving while the UI
    /// thread waits on the server: a small window with an indeterminate bar, centred over the
    /// window it is started for. One runs at a time.
    /// </summary>
    public static class SeparateThreadProgressHandler
    {
        private static readonly object syncLock = new object();
        private static Dispatcher progressDispatcher;

        public static void StartProgress(Window owner)
        {
            Rect ownerBounds = new Rect(owner.Left, owner.Top, owner.ActualWidth, owner.ActualHeight);
            lock (syncLock)
            {
                if (progressDispatcher != null)
                {
                    return;
                }
                var started = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    var window = new Window
                    {
                        Width = 200,
                        Height = 30,
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize,
                        ShowInTaskbar = false,
                        Topmost = true,
                        ShowActivated = false,
                        Content = new ProgressBar { IsIndeterminate = true }
                    };
                    window.Left = ownerBounds.Left + (ownerBounds.Width - window.Width) / 2;
                    window.Top = ownerBounds.Top + (ownerBounds.Height - window.Height) / 2;
                    window.Show();
                    progressDispatcher = Dispatcher.CurrentDispatcher;
                    started.Set();
                    // The window goes with its dispatcher when StopProgress shuts it down.
                    Dispatcher.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                started.WaitOne();
            }
        }

        public static void StopProgress()
        {
            lock (syncLock)
            {
                if (progressDispatcher != null)
                {
                    progressDispatcher.BeginInvokeShutdown(DispatcherPriority.Normal);
                    progressDispatcher = null;
                }
            }
        }
    }
}
