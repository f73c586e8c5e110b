/*
 * Writes log messages and exceptions to the trace listeners and to a list of text files, appending
 * to each file, with each output switched on by a public flag. Exceptions are also kept in a queue
 * holding the ten most recent, whatever the flags say.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

namespace Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging
{
    using Diag = System.Diagnostics;
    using Interop = global::Inventor;

    /// <summary>
    /// Handles the data that is sent to log
    /// </summary>
    internal class LogHandler : ILogHandler
    {
        /// <summary>
        /// All three switches default to false, so nothing is written until a caller sets them.
        /// </summary>
        public bool LogToDebug;
        public bool logToTrace;
        public bool LogToFiles;
        /// <summary>
        /// Contains compares FileInfo instances by reference. Two instances for one path are both
        /// kept, and that file then receives each line twice.
        /// </summary>
        private List<FileInfo> m_logOutPutFiles = new List<FileInfo>();

        public void AddLogOutputFiles(FileInfo logOutputFile)
        {
            try
            {
                if (!m_logOutPutFiles.Contains(logOutputFile))
                {
                    m_logOutPutFiles.Add(logOutputFile);
                }
            }
            catch (Exception ex)
            {
                Diag.Trace.WriteLine(ex);
            }
        }

        public void Log(string message)
        {
            if (logToTrace)
            {
                Diag.Trace.WriteLine(message);
            }

            if (LogToFiles)
            {
                try
                {
                    // The try wraps the whole loop, so a failed append skips the remaining files
                    // for this message.
                    foreach (var file in m_logOutPutFiles)
                    {
                        File.AppendAllText(file.FullName, message + Environment.NewLine);
                    }
                }
                catch (Exception ex)
                {
                    Diag.Trace.WriteLine(ex);
                }
            }
        }

        public ConcurrentQueue<Exception> LastExceptions = new ConcurrentQueue<Exception>();
        public void LogException(Exception exception)
        {
            LastExceptions.Enqueue(exception);

            // Trims from the oldest end until ten remain. Example: the eleventh exception raises
            // Count to 11, and one dequeue brings it back to 10.
            if (LastExceptions.Count > 10)
            {
                Exception ex;
                while (LastExceptions.Count > 10 && LastExceptions.TryDequeue(out ex)) ;
            }

            if (logToTrace)
            {
                Diag.Trace.WriteLine(exception);
            }

            if (LogToFiles)
            {
                try
                {
                    foreach (var file in m_logOutPutFiles)
                    {
                        File.AppendAllText(file.FullName, exception + Environment.NewLine);
                    }
                }
                catch (Exception ex)
                {
                    Diag.Trace.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Same as the single-argument overload, but writes the message before the exception, in
        /// one append per file.
        /// </summary>
        public void LogException(Exception exception, string message)
        {
            LastExceptions.Enqueue(exception);

            if (LastExceptions.Count > 10)
            {
                Exception ex;
                while (LastExceptions.Count > 10 && LastExceptions.TryDequeue(out ex)) ;
            }

            if (logToTrace)
            {
                Diag.Trace.WriteLine(message);
                Diag.Trace.WriteLine(exception);
            }

            if (LogToFiles)
            {
                try
                {
                    foreach (var file in m_logOutPutFiles)
                    {
                        File.AppendAllText(file.FullName, message + Environment.NewLine + exception + Environment.NewLine);
                    }
                }
                catch (Exception ex)
                {
                    Diag.Trace.WriteLine(ex);
                }
            }
        }
    }
}
