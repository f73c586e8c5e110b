/*
 * Appends each message plus CRLF to the log file from SystemUtil.GetLogFilePath; IOException is
 * swallowed, other exceptions propagate.
 */
using System.IO;
using RallaVik;

namespace Rennetor.Logging
{
    public class Logger
    {
        public static void Log(string message)
        {
            try
            {
                File.AppendAllText(SystemUtil.GetLogFilePath(), message + "\r\n");
            }
            catch (IOException)
            {
                // Ignore in this case
            }
        }
    }
}
