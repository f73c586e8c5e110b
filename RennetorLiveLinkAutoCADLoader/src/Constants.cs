/*
 * Reads the supported AutoCAD and Rennetor version lists once, at construction, from the
 * configuration file of the assembly that holds this class. GetAppSetting copies each Version
 * entry of a named section into a string list and logs each step.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using Rennetor.LiveLink.AutoCAD.Interfaces;


namespace Rennetor.LiveLink.AutoCAD.Loader
{
    public sealed class Constants
    {
        public List<string> SupportedAutoCadVersions { get; private set; }
        public List<string> SupportedRennetorVersions { get; private set; }
        private ILog _BootLog = BootLog.Instance;
        public Constants()
        {
            System.Configuration.Configuration config = null;
            string loc = GetType().Assembly.Location;
            try
            {
                config = System.Configuration.ConfigurationManager.OpenExeConfiguration(loc);
                // If no configuration is returned, both lists are left null.
                if (config != null)
                {
                    this.SupportedAutoCadVersions = this.GetAppSetting("LiveLink.SupportedAutoCAD", config);
                    SupportedRennetorVersions = this.GetAppSetting("LiveLink.SupportedRennetor", config);
                }

            }
            catch (ConfigurationErrorsException ex)
            {
                // Attaches the assembly path that was opened, then rethrows the original exception
                // with its stack trace kept.
                ex.Data.Add("location", loc);
                throw;
            }

        }
        private List<string> GetAppSetting(string sectionName, System.Configuration.Configuration config)
        {

            List<string> verions = null;
            var section = (LiveLinkConfigSupportedVersions)config.GetSection(sectionName);
            _BootLog.AddToLog($"GetAppSetting section name {sectionName}");
            // An absent section yields null, while a section with no entries yields an empty list.
            if (section != null)
            {
                verions = new List<string>();
                foreach (VersionElement item in section.Versions)
                {
                    _BootLog.AddToLog($"adding new item: {item.Version}");
                    verions.Add(item.Version);
                }

            }

            return verions;
        }
    }
}
