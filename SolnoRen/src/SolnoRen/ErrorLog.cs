/*
 * Static front end to the native error log: init points it at a file and sets level and flushing,
 * and log passes each message on with the level's enum ordinal.
 */
using cscontext3d;

namespace SolnoRen
{
    public class ErrorLog
    {

        public static void init(string logFile, string logLevel, bool flush)
        {
            // An empty name or a failed redirection leaves the level and flush settings unchanged.
            if (logFile.Length > 0 &&
                ManagedErrorLog.setTargetToFile(logFile))
            {
                ManagedErrorLog.setReportLevel(logLevel);
                ManagedErrorLog.flushAfterEachMessage(flush);
            }        
        }

        public static void log(Level level_, string info, params object[] args)
        {
            ManagedErrorLog.log((int)level_, info, args);
        }

        /// <summary>
        /// The order matters because log casts to int, running from NO_LEVEL at 0 to
        /// MOUSE_DEBUG_LEVEL at 6.
        /// </summary>
        public enum Level
        {
            NO_LEVEL,
            ERROR_LEVEL,
            WARNING_LEVEL,
            INFO_LEVEL,
            JNI_LEVEL,
            DEBUG_LEVEL,
            MOUSE_DEBUG_LEVEL
        };
    }
}
