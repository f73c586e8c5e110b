namespace Rennetor.LiveLink.AutoCAD.Loader
{
    using System;
    using System.Globalization;
    using System.IO;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    /// <summary>
    /// Picks a writable log folder, creating it when needed; returns an empty string only if all
    /// three choices fail.
    /// </summary>
    public class LogPathResolver : ILogPathResolver
    {
        private BootLog _BootLog = BootLog.Instance;

        /// <summary>
        /// Method to return the loggingPath
        /// </summary>
        /// <remarks>
        /// The RENNETOR log path is preferred, then the AllUsers log path,
        /// the temp log path is used as the last option
        /// </remarks>
        /// <returns></returns>
        public string GetLoggingPath()
        {
            // find the path to the log folder in %TEMP%
            string tempPath = this.GetTempLogPath();

            // find the path to the RENNETOR logs folder
            string rennetorPath = this.GetRennetorLogPath();
            // this comes first if it exists
            if (!string.IsNullOrEmpty(rennetorPath))
            {
                return rennetorPath;
            }

            // find the path to ALLUSERSPROFILE and create a RENNETOR folder
            string allUserPath = this.GetAllUserLogPath(); 
            // comes second if available
            if (!string.IsNullOrEmpty(allUserPath))
            {
                return allUserPath;
            }
            return tempPath;
        }

        /// <summary>
        /// Method to get the RENNETOR logs folder under the user profile if it exists
        /// </summary>
        /// <returns></returns>
        private string GetRennetorLogPath()
        {
            // If USERPROFILE is unset this is null and Path.Combine throws an
            // ArgumentNullException, which the catches below do not cover.
            var COMSOLAPPDATA = System.Environment.GetEnvironmentVariable("USERPROFILE");
            COMSOLAPPDATA = Path.Combine(COMSOLAPPDATA, @".rennetor", @"v52a", @"logs");

            // The user-profile logs folder is used only if the product has already created it;
            // only the sub-folder is created here.
            if (Directory.Exists(COMSOLAPPDATA))
            {
                COMSOLAPPDATA = Path.Combine(COMSOLAPPDATA, @"LiveLinkforAutoCAD");
                try
                {
                    if (!Directory.Exists(COMSOLAPPDATA))
                    {
                        Directory.CreateDirectory(COMSOLAPPDATA);
                    }
                }
                catch (IOException ex)
                {
                    _BootLog.AddToLog(string.Format(CultureInfo.InvariantCulture, "GetRennetorLogPath threw an IOException with following details: {0}", ex.ToString()));
                    return string.Empty;
                }
                catch (UnauthorizedAccessException ex)
                {
                    _BootLog.AddToLog(string.Format(CultureInfo.InvariantCulture, "GetRennetorLogPath threw an UnauthorizedAccessException with following details: {0}", ex.ToString()));
                    return string.Empty;
                }

                return COMSOLAPPDATA;
            }
            return string.Empty;
        }

        /// <summary>
        /// Method to get the RENNETOR AllUser Log Folder Path if it exists
        /// or create it if it doesn't
        /// </summary>
        /// <returns></returns>
        private string GetAllUserLogPath()
        {
            string logpath = string.Empty;
            try
            {
                // get the path to the AllUsers\RENNETOR folder
                logpath = Path.Combine(Environment.GetEnvironmentVariable("ALLUSERSPROFILE"), @"RENNETOR", @"LiveLinkforAutoCAD");
                // create if it doesn't exist
                if (!Directory.Exists(logpath))
                {
                    Directory.CreateDirectory(logpath);
                }
            }
            catch (IOException ex)
            {
                _BootLog.AddToLog(string.Format(CultureInfo.InvariantCulture, "GetAllUserLogPath threw an IOException with following details: {0}", ex.ToString()));
                return string.Empty;
            }
            catch (UnauthorizedAccessException ex)
            {
                _BootLog.AddToLog(string.Format(CultureInfo.InvariantCulture, "GetAllUserLogPath threw an UnauthorizedAccessException with following details: {0}", ex.ToString()));
                return string.Empty;
            }
            
            return logpath;
        }

        /// <summary>
        /// To return the path to the local Temp folder for user/system and create
        /// subdirectory for storing the log file too
        /// </summary>
        /// <returns></returns>
        private string GetTempLogPath()
        {
            string path = string.Empty;
            try
            {
                path = Path.Combine(Path.GetTempPath(), "LiveLinkforAutoCAD");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (IOException ex)
            {
                _BootLog.AddToLog(string.Format(CultureInfo.InvariantCulture, "GetTempLogPath threw an IOException with following details: {0}", ex.ToString()));
                return string.Empty;
            }
            catch (UnauthorizedAccessException ex)
            {
                _BootLog.AddToLog(string.Format(CultureInfo.InvariantCulture, "GetTempLogPath threw an UnauthorizedAccessException with following details: {0}", ex.ToString()));

                return string.Empty;
            }
            return path;
        }
    }
}
