using System;
using System.ComponentModel;
using IxteTia.XFiles.XML;

namespace IxteTia.XFiles
{
	/// <summary>
	/// Starts XPlayer.RunXFile on its own worker so the caller's thread is not blocked by the
	/// reset-event wait.
	/// </summary>
	public class XRunner
	{
		// The BackgroundWorker that will run all the X-file commands
		private BackgroundWorker worker;

		private XRunnable runnable;

		public void Run(XRunnable runnable, XInfo xInfo)
		{
			this.runnable = runnable;
			worker = new BackgroundWorker();
			worker.DoWork += new DoWorkEventHandler((object sender, DoWorkEventArgs e) =>
			{
				XPlayer.GetInstance().RunXFile(runnable, xInfo);
			});
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
			worker.RunWorkerAsync();
		}

		/// <summary>
		/// Handles the completion of the RunWorker.
		/// </summary>
		private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// First, handle the case where an exception occurred
			if (e.Error != null)
			{
				// For XMLPlayer scripts, the player's error message is prefixed to the failure
				// text; the original exception is kept as the inner one.
				if ((object)runnable is XMLPlayer)
				{
					// On exception a specific Exception is thrown instead of forwarding the one that was encountered!
					var msg = new System.Text.StringBuilder();
					msg.AppendLine((((XMLPlayer) runnable).GetErrorMessage()));
					msg.AppendLine("Message: " + e.Error.Message);
					if (e.Error.InnerException != null)
					{
						msg.AppendLine("  " + e.Error.InnerException.Message);
					}
					HandleException(new Exception(msg.ToString(), e.Error));
				}
				else
				{
					// For other runnables, an error without an inner exception is rethrown
					// with its own message.
					if (e.Error.InnerException != null)
					{
						HandleException(new Exception(e.Error.InnerException.Message, e.Error));
					}
					else
					{
						HandleException(new Exception(e.Error.Message, e.Error));
					}
				}
			}
		}

		/// <summary>
		/// This throws from the completion handler, which normally runs on the thread that started
		/// the worker.
		/// </summary>
		private void HandleException(Exception e)
		{
			throw e;
		}
	}
}
