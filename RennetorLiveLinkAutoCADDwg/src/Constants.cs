/*
 * Reads four app settings from the configuration file paired with this assembly each time an
 * instance is built, expanding environment variables in three of them and turning Logging into a
 * flag.
 */
using System;
using System.Configuration;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    /// <summary>
    /// Constants used by the AutoCAD Application
    /// </summary>
    public sealed class Constants
    {
        #region String Constants
        public string RennetorParameterSynchronizationMarker { get; private set; }

        public string BackupFilePath { get; private set; }

        public string PartialMenuFile { get; private set; }

        public bool Logging { get; private set; }
        #endregion

        #region Implementation
        public Constants()
        {
            // Open configuration
            Configuration config = null;
            string file = this.GetType().Assembly.Location;
            try
            {
                // OpenExeConfiguration given a path opens that file's companion .config; any
                // failure propagates, so building Constants can throw.
                config = ConfigurationManager.OpenExeConfiguration(file);
            }
            catch (Exception)
            {
                throw;
            }
            
            // Make sure configuration is loaded
            if (config != null)
            {
                RennetorParameterSynchronizationMarker = GetAppSetting(config, "RennetorParameterSynchronizationMarker");
                BackupFilePath = Environment.ExpandEnvironmentVariables(GetAppSetting(config, "BackupFilePath"));
                PartialMenuFile = Environment.ExpandEnvironmentVariables(GetAppSetting(config, "PartialMenuFile"));
                // Logging is true only for the text TRUE in any letter case; a missing or empty
                // setting yields false.
                Logging = Environment.ExpandEnvironmentVariables(GetAppSetting(config, "Logging")).ToUpperInvariant().Equals("TRUE");
            }
        }
        #region Fixed My Comp Doc Bug#100352
        private string GetAppSetting(Configuration config, string key)
        {
            KeyValueConfigurationElement element = config.AppSettings.Settings[key];
            // Missing keys and empty values both come back as an empty string, so callers never
            // get null; for example, an absent PartialMenuFile becomes an empty string after
            // expansion.
            if (element != null)
            {
                string value = element.Value;
                if (!string.IsNullOrEmpty(value))
                    return value;
            }
            return string.Empty;
        }
        #endregion
        #endregion
    }
}
