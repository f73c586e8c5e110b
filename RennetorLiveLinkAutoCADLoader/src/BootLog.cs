using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Loader
{
    /// <summary>
    /// Record events that occur during the loading and composition of the
    /// LiveLink and it's various parts
    /// </summary>
    public class BootLog : ILog 
    {
        /// <summary>
        /// Singleton pattern stuff
        /// </summary>
        private static readonly BootLog _Instance = new BootLog();

        /// <summary>
        /// log events to write to the output stream
        /// </summary>
        private List<string> BootEvents = new List<string>();
       
        /// <summary>
        /// Set to private as part of the singleton pattern
        /// </summary>
        private BootLog()
        {

        }

        /// <summary>
        /// singleton
        /// </summary>
        public static BootLog Instance 
        { 
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// Adds a message to the boot log
        /// </summary>
        /// <param name="message"></param>
        public void AddToLog(string message)
        {
            // Null or empty messages are dropped, so every stored entry has text.
            if (!string.IsNullOrEmpty(message))
            {
                // Entries are kept only in memory until one of the write methods runs; the list is
                // never cleared, so repeated writes output the whole history again.
                BootEvents.Add(message);
            }
        }

        /// <summary>
        /// write the boot log to a file
        /// </summary>
        public void WriteToFile(string path, string fileName)
        {
            // This formatted string is built and then discarded, so nothing about the call reaches
            // any log.
            string.Format(CultureInfo.InvariantCulture, "boot log writing to file, path: {0} filename: {1}", path, fileName);
            // An empty path skips writing entirely; callers get no signal that the log was not
            // written.
            if (!string.IsNullOrEmpty(path))
            {
                // If the folder cannot be created this returns an empty string, and the
                // StreamWriter constructor then throws an ArgumentException, which neither catch
                // below handles.
                string BootLogFilePath = GetBootLogFilePath(path, fileName);
                StreamWriter streamWriter = null;
                try
                {
                    // Passing false overwrites any earlier BootLog.txt, so each start keeps only
                    // the latest session.
                    streamWriter = new StreamWriter(BootLogFilePath, false);
                    // The header stamp uses a fixed day/month/year pattern with the invariant
                    // culture, so it reads the same on any machine locale.
                    streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "********************** RENNETOR LiveLink for AutoCAD BootLog {0} *************************", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
                    WriteToFile(streamWriter);
                }
                catch (IOException ex)
                {
                    // The message is formatted but not stored, so write failures stay silent.
                    string.Format(CultureInfo.InvariantCulture, "BootLog.WriteToFile threw an IOException with the following details {0}", ex.ToString());
                }
                catch (UnauthorizedAccessException ex)
                {
                    string.Format(CultureInfo.InvariantCulture, "BootLog.WriteToFile threw an UnauthorizedAccessException with the following details {0}", ex.ToString());
                }
                finally
                {
                    if (streamWriter != null)
                    {
                        // Disposing in finally releases the file handle even when a write throws,
                        // so the next start can overwrite the file.
                        streamWriter.Dispose();
                        streamWriter = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a file path to the specified log file, 
        /// creates the path folder if it doesn't exist
        /// </summary>
        /// <param name="path"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string GetBootLogFilePath(string path, string filename)
        {
            string logFilePath = string.Empty;
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // Reached only when the folder exists or was just created; on an exception the
                // empty string is returned.
                logFilePath = Path.Combine(path, filename);
            }
            catch (IOException ex)
            {
                var message = string.Format(CultureInfo.InvariantCulture, "BootLog.GetBootLogFilePath threw an IOException with the following details {0}", ex.ToString());
                Trace.WriteLine(message);
            }
            catch (UnauthorizedAccessException ex)
            {
                var message = string.Format(CultureInfo.InvariantCulture, "BootLog.GetBootLogFilePath threw an UnauthorizedAccessException with the following details {0}", ex.ToString());
                Trace.WriteLine(message);
            }

            return logFilePath;
        }

        /// <summary>
        /// writes out to the file 
        /// </summary>
        /// <param name="streamWriter"></param>
        public void WriteToFile(System.IO.StreamWriter streamWriter)
        {
            /** need to access to a NON-locked file for this to work, otherwise
             * it just gets silently ignored. It's in the expectation that once Autocad
             * picks up from where it left off that we're going to be able to write to a file.
             * **/
            BootEvents.ForEach(x => streamWriter.WriteLine(x));
        }

        /// <summary>
        /// Writes to the visual studio debug stream
        /// </summary>
        public void WriteToDebug()
        {
            // Debug.WriteLine calls are compiled out unless DEBUG is defined, so this can produce
            // no output in release builds.
            BootEvents.ForEach
                  (x =>
                   Debug.WriteLine(x));
        }

        /// <summary>
        /// Similar to write to debug but uses the Trace stream instead
        /// </summary>
        public void WriteToTrace()
        {
            BootEvents.ForEach(x => Trace.WriteLine(x));
        }
    }
}
