using System;
using System.Diagnostics;
using System.IO;

namespace Rennetor.SolidEdgeAddIn.Common
{
    /// <summary>
    /// The add-in's diagnostics: traced always, and written to files in the debug folder
    /// (RennetorTemp on the system drive, as BidirectionalBase names it) when that folder exists.
    /// </summary>
    public static class DebugMsgOutputer
    {
        private static readonly string _DebugFolder = Path.GetPathRoot(Environment.SystemDirectory + Path.DirectorySeparatorChar) + "RennetorTemp";

        /// <summary>
        /// Writes to llse_debug.txt; append false starts the file anew.
        /// </summary>
        public static void writeToFile(string message, bool append)
        {
            Trace.WriteLine(message);
            Write("llse_debug.txt", message, append);
        }

        public static void writeExceptionToFile(Exception ex, bool append)
        {
            writeToFile(ex.ToString(), append);
        }

        /// <summary>
        /// Appends to llse.log, the log that the bridge's error details name.
        /// </summary>
        public static void writeExceptionToLogFile(Exception ex)
        {
            Trace.WriteLine(ex);
            Write("llse.log", DateTime.Now + " " + ex, true);
        }

        private static void Write(string fileName, string text, bool append)
        {
            if (!Directory.Exists(_DebugFolder))
                return;
            using (var writer = new StreamWriter(Path.Combine(_DebugFolder, fileName), append))
                writer.WriteLine(text);
        }
    }
}
