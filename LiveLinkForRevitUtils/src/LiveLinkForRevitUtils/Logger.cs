/*
 * Appends log messages and exceptions to a fixed log file, with each entry preceded by a line
 * holding the current date.
 */
using System;
using System.Diagnostics;
using System.IO;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace LiveLinkForRevitUtils
{
    /// <summary>
    /// Writes only when C:\RennetorTemp already exists. The folder is never created here, so
    /// without it messages are dropped.
    /// </summary>
    public class Logger : ILogger
    {
        /// <summary>
        /// Two separate appends, date then message, each open and close the file; the date has no
        /// time part, so entries from one day share the same header.
        /// </summary>
        public void Log(string message)
        {
            // Any failure, such as an access error, is written to Trace instead, so logging never
            // throws to the caller.
            try
            {
                if (Directory.Exists(@"C:\RennetorTemp"))
            {
                    string dateString = DateTime.Now.ToShortDateString();

                File.AppendAllText(@"C:\RennetorTemp\LiveLinkForRevitLog.log", string.Format("{0}{1}", dateString, Environment.NewLine));
                    File.AppendAllText(@"C:\RennetorTemp\LiveLinkForRevitLog.log", string.Format("{0}{1}", message, Environment.NewLine));
            }
        }
            catch (Exception exception)
            {
                Trace.WriteLine(exception);
        }
        }

        /// <summary>
        /// Writes date, message and stack trace as three lines; a null exception throws inside the
        /// try and ends up in Trace.
        /// </summary>
        public void LogException(Exception exception)
        {
            try
            {
                if (Directory.Exists(@"C:\RennetorTemp"))
                {
                    string dateString = DateTime.Now.ToShortDateString();

                    File.AppendAllText(@"C:\RennetorTemp\LiveLinkForRevitLog.log", string.Format("{0}{1}", dateString, Environment.NewLine));
                    File.AppendAllText(@"C:\RennetorTemp\LiveLinkForRevitLog.log", string.Format("{0}{1}", exception.Message, Environment.NewLine));
                    File.AppendAllText(@"C:\RennetorTemp\LiveLinkForRevitLog.log", string.Format("{0}{1}", exception.StackTrace, Environment.NewLine));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
        }
    }
}
}
