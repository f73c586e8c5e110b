namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    using System.Configuration;
    using Rennetor.LiveLink.AutoCAD.Common;
    using Rennetor.LiveLink.AutoCAD.Enums;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    /// <summary>
    /// constants used by autocad
    /// </summary>
    public sealed class Constants
    {
        /// <summary>
        /// Every Constants instance can change the shared logger's output level.
        /// </summary>
        private IOperationsLog _OperationsLog = OperationsLog.Instance;

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Constants"/> class.
        /// </summary>
        public Constants()
        {
            Configuration config = null;
            string assemblyLocation = this.GetType().Assembly.Location;
            try
            {
                // Opens the config file that belongs to this add-in assembly, not the host
                // executable; failures are passed to the caller.
                config = ConfigurationManager.OpenExeConfiguration(assemblyLocation);
            }
            catch (System.Exception)
            {
                throw;
            }

            if (config != null)
            {
                RennetorParameterSynchronizationMarker = GetAppSetting(config, "RennetorParameterSynchronizationMarker");
                // Environment variables in the path are expanded, e.g. %TEMP%\x becomes the full
                // temp path.
                BackupFilePath = System.Environment.ExpandEnvironmentVariables(GetAppSetting(config, "BackupFilePath"));
                PartialMenuFile = GetAppSetting(config, "PartialMenuFile");
                string loggingValue = GetAppSetting(config, "Logging");
                // Matching is case-insensitive; a missing, empty or unknown Logging value leaves
                // output at None.
                LoggingOutputLevel = LoggingOutput.None;
                if (loggingValue.ToLowerInvariant().Equals("debug"))
                {
                    LoggingOutputLevel = LoggingOutput.DebugWindow;
                }
                if (loggingValue.ToLowerInvariant().Equals("trace"))
                {
                    LoggingOutputLevel = LoggingOutput.Stack;
                }
                if (loggingValue.ToLowerInvariant().Equals("file"))
                {
                    LoggingOutputLevel = LoggingOutput.File;
                }
                _OperationsLog.Output = LoggingOutputLevel;
                string msg = "dwg.. found cuix file";
                // Set true whenever the config opens, whether or not the menu file exists; callers
                // check the file themselves.
                LoadPartialMenuFile = true;
                _OperationsLog.AddToLog(msg);
            }
        }


        /// <summary>
        /// Gets the app setting.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private string GetAppSetting(Configuration config, string key)
        {
            // A missing key and an empty value both return string.Empty, never null.
            KeyValueConfigurationElement element = config.AppSettings.Settings[key];
            if (element != null)
            {
                string value = element.Value;
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }
            return string.Empty;
        }

        #endregion constructors

        /// <summary>
        /// Synchronization marker for correlation parameters
        /// </summary>
        /// <value>
        /// The rennetor parameter synchronization marker.
        /// </value>
        public string RennetorParameterSynchronizationMarker { get; private set; }

        /// <summary>
        /// Path of the backup file
        /// </summary>
        /// <value>
        /// The path of the backup file.
        /// </value>
        public string BackupFilePath { get; private set; }

        /// <summary>
        /// partial menu file name for autocad only
        /// </summary>
        public string PartialMenuFile { get; private set; }

        /// <summary>
        /// determines if we need to load it
        /// </summary>
        public bool LoadPartialMenuFile { get; private set; }

        /// <summary>
        /// logger output
        /// </summary>
        public LoggingOutput LoggingOutputLevel { get; private set; }
    }
}
