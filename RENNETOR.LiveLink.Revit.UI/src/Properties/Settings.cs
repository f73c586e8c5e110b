/*
 * Exposes five user-scoped preferences through one shared instance, each property reading and
 * writing the settings base's indexer under its own name. Values missing from the user's file fall
 * back to the attribute's default, and changes reach that file only when the base class's Save is
 * called.
 */
using System.Configuration;

namespace RENNETOR.LiveLink.Revit.UI.Properties
{
    /// <summary>
    /// The user's preferences of the add-in, kept in the user's settings file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that concurrent reads and writes of the settings are
        /// serialized.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SaveSelectedByDefault
        {
            // The indexer key must equal the property name, because the base class looks each
            // setting up by that name.
            get { return (bool)this["SaveSelectedByDefault"]; }
            set { this["SaveSelectedByDefault"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SaveSynchronizationSettings
        {
            get { return (bool)this["SaveSynchronizationSettings"]; }
            set { this["SaveSynchronizationSettings"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SelectLiveLinkVersion
        {
            get { return (bool)this["SelectLiveLinkVersion"]; }
            set { this["SelectLiveLinkVersion"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UseSameLanguageAsRevit
        {
            get { return (bool)this["UseSameLanguageAsRevit"]; }
            set { this["UseSameLanguageAsRevit"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("English")]
        public string SelectedLanguage
        {
            get { return (string)this["SelectedLanguage"]; }
            set { this["SelectedLanguage"] = value; }
        }
    }
}
