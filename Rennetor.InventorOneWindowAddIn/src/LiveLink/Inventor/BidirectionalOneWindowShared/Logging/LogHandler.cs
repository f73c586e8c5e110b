/*
 * Writes messages and exceptions to Trace and to registered files, each output gated by its own
 * public flag, and keeps recent exceptions in a bounded concurrent queue. Files are registered
 * through AddLogOutputFiles, and each logging call appends to them. File write failures are
 * written to Trace instead of being thrown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging
{
    class LogHandler : ILogHandler
    {
        public bool LogToDebug;
        public bool logToTrace;
        public bool LogToFiles;
        /// <summary>
        /// Output targets. Contains compares FileInfo references, because FileInfo does not
        /// override Equals, so two instances for the same path are both kept.
        /// </summary>
        private List<FileInfo> m_logOutPutFiles = new List<FileInfo>();
        /// <summary>
        /// Holds at most the ten newest exceptions after each LogException call.
        /// </summary>
        public ConcurrentQueue<Exception> LastExceptions = new ConcurrentQueue<Exception>();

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
                Trace.WriteLine(ex);
            }
        }

        public void Log(string message)
        {
            if (logToTrace)
            {
                Trace.WriteLine(message);
            }
            if (LogToFiles)
            {
                try
                {
                    // One failing write ends the loop, so the remaining files miss this message;
                    // the error goes to Trace.
                    foreach (FileInfo logFile in m_logOutPutFiles)
                    {
                        File.AppendAllText(logFile.FullName, message + Environment.NewLine);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
        }

        public void LogException(Exception exception)
        {
            LastExceptions.Enqueue(exception);
            // Example: an eleventh exception makes Count 11, and one TryDequeue removes the
            // oldest, leaving 10. A failed TryDequeue also ends the loop.
            if (LastExceptions.Count > 10)
            {
                Exception outException;
                while (LastExceptions.Count > 10 && LastExceptions.TryDequeue(out outException)) {
                }
            }
            if (logToTrace)
            {
                Trace.WriteLine(exception);
            }
            if (LogToFiles)
            {
                try
                {
                    foreach (FileInfo logFile in m_logOutPutFiles)
                    {
                        File.AppendAllText(logFile.FullName, exception + Environment.NewLine);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
        }

        public void LogException(Exception exception, string message)
        {
            LastExceptions.Enqueue(exception);
            if (LastExceptions.Count > 10)
            {
                Exception outException;
                while (LastExceptions.Count > 10 && LastExceptions.TryDequeue(out outException)) {
                }
            }
            if (logToTrace)
            {
                // The message and the exception become two separate trace lines.
                Trace.WriteLine(message);
                Trace.WriteLine(exception);
            }
            if (LogToFiles)
            {
                try
                {
                    foreach (FileInfo logFile in m_logOutPutFiles)
                    {
                        // Each file receives the message and the exception text as two lines in
                        // one append.
                        File.AppendAllText(logFile.FullName, message + Environment.NewLine + exception + Environment.NewLine);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
        }
    }
}
