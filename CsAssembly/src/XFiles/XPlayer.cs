using Rennetor.Command;
using Rennetor.Logging;
using RallaVik;
using IxteTia.Bridge;
using MineLia;
using System;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Action = System.Action;

namespace IxteTia.XFiles
{
	/// <summary>
	/// Singleton that runs an X file on a BackgroundWorker while routing each statement to the UI
	/// dispatcher and collecting the first exception raised.
	/// </summary>
	public class XPlayer
	{
		public static MainWindow MainWindow { get; set; }

		public static bool XModality { get; private set; }

	    public bool DontWaitForIdle { get; set; }

	    // BackgroundWorker that is running all X-file commands
		private BackgroundWorker _worker;

		// Exception handler to temporary replace the default exception handler during X file run
		private DispatcherUnhandledExceptionEventHandler _xFileExceptionHandler;

		// Signal to indicate whether something bad happened while running X file
		private bool _gotException;

		// Exception that might be thrown while running the X file. To be handled by the caller.
		private Exception _exception;

		// Whether processing is blocked, and the number of pending block requests
		private static volatile bool _blocked;
		/// <summary>
		/// Counts outstanding block requests so that nested callers unblock only after the last one
		/// releases.
		/// </summary>
		private static volatile int _blockCounter;

		private static ManualResetEvent _waitHandle = new ManualResetEvent(false);

		// The singleton instance of the XPlayer
		private static XPlayer _instance = null;

		/// <summary>
		/// Each true call must be matched by a false call; extra false calls are ignored once the
		/// counter reaches 0. Example: true, true, false keeps the block; the second false releases
		/// it.
		/// </summary>
		public static void SetXBlocking(bool block)
		{
			// Handle the case when many different commands send requests to block/unblock all the XPlayer processing
            var oldBlocked = _blocked;
            if (!block)
            {
                if (_blockCounter > 0)
                {
                    _blockCounter--;
                }
            }
            else
            {
                _blockCounter++;
            }

            // Reset happens only on the first block so waiters are not re-armed on nested
            // requests.
            if (block && !oldBlocked)
            {
                _blocked = true;
                _waitHandle.Reset();
            }

            if (!block)
            {
                if (oldBlocked && _blockCounter == 0)
                {
                    _blocked = false;
                    _waitHandle.Set();
                }
            }
		}

		/// <summary>
		/// Lazy creation without a lock; it assumes first use comes from a single thread.
		/// </summary>
		public static XPlayer GetInstance()
		{
			if (_instance == null)
			{
				_instance = new XPlayer();
			}
			return _instance;
		}

		AutoResetEvent resetEvent = new AutoResetEvent(false);
		/// <summary>
		/// The handler delegate is created once so the same instance can be removed again in
		/// RunXFile.
		/// </summary>
		private XPlayer()
		{
			// Instantiate the exception handler that wraps the X file run
			_xFileExceptionHandler = new DispatcherUnhandledExceptionEventHandler(HandleDispatcherException);
		}

		/// <summary>
		/// Blocks the calling thread until the worker completes, then rethrows the first captured
		/// exception. The default app handler is swapped out for the run and restored in finally.
		/// </summary>
		public void RunXFile(XRunnable xFile, XInfo xInfo)
		{
			_exception = null;
			resetEvent.Reset();
			Application.Current.DispatcherUnhandledException -= App.UnhandledExceptionHandler;
			// Removing before adding prevents a duplicate subscription if an earlier run left the
			// handler attached.
			Application.Current.DispatcherUnhandledException -= _xFileExceptionHandler;
			Application.Current.DispatcherUnhandledException += _xFileExceptionHandler;
			_gotException = false;
			InitXFile();
			Execute(new Action(() =>
			{
			    MainWindow.CommandManager.RunAndWait(new XPlayerCommand(MainWindow, true));
			}));

			try
			{
				if (xInfo == null)
				{
					xInfo = new XInfo(xFile.GetType().ToString());
				}
				_worker = new BackgroundWorker();
				_worker.WorkerSupportsCancellation = true;
				_worker.DoWork += ((sender, e) =>
				{
					var x = X.getInstance(this, xInfo, MainWindow);
					x.XInfo = xInfo;
					x.Player = this;
					x.startX();
					xFile.SetX(x);
					// The body repeats while xInfo.Repeat() returns true; each pass reapplies the
					// search path and relaunch.
					do
					{
						try
						{
					        SystemUtil.SetProperties(new[]
					        {"cs.path", xInfo.GetExtFilePath() + Path.PathSeparator + Path.GetDirectoryName(xInfo.Name)}.ToList());
                            
						    if (File.Exists(xInfo.StartFilePath))
						    {
						        var launchMode = xInfo.LaunchMode;
						        switch (launchMode)
						        {
						            case XInfo.XLaunchMode.OPEN:
						                x.openModel(xInfo.StartFilePath);
						                break;
						            case XInfo.XLaunchMode.RUN:
						                x.setFileChooserResponse("open", xInfo.StartFilePath);
						                x.action("run_application");
						                break;
						            case XInfo.XLaunchMode.TESTRUN:
						                x.openModel(xInfo.StartFilePath);
						                x.setToolbarContext("application_home_tab");
						                x.action("application_run_application");
						                x.setActiveDesktop("runapplication");
						                break;
						        }

						        // Save an init snapshot of the app window
						        if (xInfo.TestType == XInfo.AppTestType.CUSTOM && !SystemUtil.IsSaveScreenshotsDisabled())
						        {
                                    x.docImage(xInfo.Name + "_prerun");
						        }
						    }

							xFile.RunX();
					        if (xInfo.SaveOutput)
					        {
					            x.saveOutput();
					        }
                            
                            if (xInfo.IsModelTest)
                            {
                                x.runCompareModels();
                            }
						}
						catch (Exception)
						{
							// Debug output is saved only while the error count is 15 or below,
							// which limits disk use when many tests fail.
							var errorCount = xInfo.GetErrourCount();
							if (errorCount <= 15)
							{
								x.saveDebugOutput();
							}
							throw;
						}
						finally
						{
						    // The finally block closes the application even after a failure so the
						    // next repetition or test starts from the main window.
						    switch (xInfo.LaunchMode)
						    {
						        case XInfo.XLaunchMode.RUN:
						        case XInfo.XLaunchMode.TESTRUN:
						            if (xInfo.TestType == XInfo.AppTestType.CUSTOM && !SystemUtil.IsSaveScreenshotsDisabled())
						            {
						                x.docImage(xInfo.Name + "_postrun");
						            }
						            x.action("close_application");
						            if (xInfo.LaunchMode == XInfo.XLaunchMode.TESTRUN)
						            {
						                x.ensureMainWindowIsActive();
						            }
						            break;
						    }
						}
					} while (xInfo.Repeat());
					x.closeX();
				});
				
				_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
				_worker.RunWorkerAsync();

				// Set by RunWorkerCompleted; without the wait the handlers would be restored
				// before the script ends.
				resetEvent.WaitOne();
			}
			finally
			{
				Application.Current.DispatcherUnhandledException -= _xFileExceptionHandler;
				Application.Current.DispatcherUnhandledException += App.UnhandledExceptionHandler;
				ExitXFile();
                Execute(new Action(() =>
                {
                    MainWindow.CommandManager.RunAndWait(new XPlayerCommand(MainWindow, false));
                }));
            }
			if (_exception != null)
			{
				throw _exception;
			}
		}

		private void InitXFile()
		{
			XModality = true;
			X.ClearAutoAnswers();
			X.ClearRequestAutoAnswers();
			X.ClearFileChooserResponses();
			X.ClearDefaultBrowserStartLocation();
		}

		/// <summary>
		/// Leftover auto-answers and responses are counted and reported so unmatched script
		/// expectations show up in the console.
		/// </summary>
		private void ExitXFile()
		{
			int unfulfilled = X.ClearAutoAnswers();
			if (unfulfilled > 0)
			{
				System.Console.Out.WriteLine("WARNING: " + unfulfilled + " unmatched setAutoAnswer() commands in X-file.");
			}

			unfulfilled = X.ClearRequestAutoAnswers();
			if (unfulfilled > 0)
			{
				System.Console.Out.WriteLine("WARNING: " + unfulfilled + " unmatched setRequestAutoAnswer() commands in X-file.");
			}

			unfulfilled = X.ClearFileChooserResponses();
			if (unfulfilled > 0)
			{
				System.Console.Out.WriteLine("WARNING: " + unfulfilled + " setFileChooserResponse() commands in X-file.");
			}

            XModality = false;
		}

		/// <summary>
		/// Stores the worker error as the first exception if none was captured yet, then releases
		/// RunXFile.
		/// </summary>
		private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// First, handle the case where an exception occurred
			if (e.Error != null)
			{
				HandleException(e.Error);
			}

			// Finally, handle the case where the operation 
			// was cancelled by the user.
			if (e.Cancelled)
			{
				System.Console.Out.WriteLine("X-file execution cancelled.");
			}
			resetEvent.Set();
		}

		/// <summary>
		/// The scripts pass anonymous methods, which have no delegate type of their own.
		/// </summary>
		public void Execute(Action statement)
		{
			Execute((Delegate)statement);
		}

		/// <summary>
		/// Executes a statement in the current X-file.
		/// </summary>
		/// <param name="statement"></param>
		public void Execute(Delegate statement)
		{
			// Run setups synchronously
			MainWindow.Dispatcher.Invoke(DispatcherPriority.Normal, statement);

            WaitForIdle();

			// Make sure all UI tasks are completed
			MainWindow.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(delegate { })).Wait(TimeSpan.FromMilliseconds(10000));

            // Errors caught by the dispatcher handler are rethrown here on the worker thread,
            // unwrapped one level, and the state is cleared so the next statement starts clean.
            if (_gotException)
			{
                _gotException = false;
                var exc = _exception;
                _exception = null;
                var cause = exc.InnerException != null ? exc.InnerException : exc;
				throw new Exception(cause.Message, cause);
			}
		}

        /// <summary>
        /// Waits without a timeout while blocked, unless DontWaitForIdle is set.
        /// </summary>
        private void WaitForIdle()
        {
            if (_blocked && !DontWaitForIdle)
            {
                _waitHandle.WaitOne();
            }
        }

		private void HandleDispatcherException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			// Eat this exception and send it to the thread working with X-file commands
			e.Handled = true;
			HandleException(e.Exception);
		}

		/// <summary>
		/// Only the first exception is kept; later ones are dropped until GetAndResetException or
		/// Execute clears the flag.
		/// </summary>
		private void HandleException(Exception e)
		{
			if (!_gotException)
			{
				_gotException = true;

				// Capture only the first exception
				_exception = e;
			}
		}

		/// <summary>
		/// Returns an exception that was thrown during the last RunXFile or AbortX
		/// </summary>
		/// <returns>
		/// the last exception</returns>
		public Exception GetAndResetException()
		{
			var exc = _exception;
			_exception = null;
			_gotException = false;
			return exc;
		}
    }
}
