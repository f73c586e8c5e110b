/*
 * Keeps the add-in's four boolean save settings and the matching host preferences in step, in both
 * directions. PreferenceChanged takes one changed preference as a key and value and writes it into
 * Settings. UpdateSettings writes all four values into Settings, saves them, then pushes them out
 * as preferences through SyncSettingsToPreferences. The shared static flag
 * m_isSyncingToPreferences is raised during that push, so any PreferenceChanged call made
 * meanwhile returns early without touching Settings.
 */
using System;
using Rennetor.ComAddIn.AddIn;
using Rennetor.InventorOneWindowAddIn.Properties;

namespace Rennetor.InventorOneWindowAddIn
{
    internal class PreferenceHandler : PreferenceHandlerBase
    {
        /// <summary>
        /// True only while SyncSettingsToPreferences runs; its finally block clears it again.
        /// </summary>
        public static bool m_isSyncingToPreferences;

        /// <summary>
        /// Always returns an empty string. args[0] is the preference key and args[1] its value. A
        /// key not starting with "save" changes and saves nothing, while an unknown "save" key
        /// still calls Settings.Default.Save() with no value changed. Exceptions are logged, not
        /// rethrown.
        /// </summary>
        public static string PreferenceChanged(string[] args)
        {
            try
            {
                if (m_isSyncingToPreferences)
                {
                    return "";
                }

                // With fewer than two entries there is no value to read, so the call is ignored.
                if (args.Length < 2)
                {
                    return "";
                }

                if (args[0].StartsWith("save"))
                {
                    var option = args[0];
                    var setting = args[1].ToLower().Trim();

                    // Matches the key exactly as given, so key matching is case-sensitive; only
                    // the value was lowercased and trimmed.
                    switch (option)
                    {
                        case "save.invfile.saveinvfile":
                            // After lowercasing and trimming, any value except "off" or "false" counts
                            // as on, including "true" and an empty string.
                            Settings.Default.SaveInvFile = (setting != "off" && setting != "false");
                            break;
                        case "save.invfile.savemphpath":
                            Settings.Default.EmbedPathInInvFile = (setting != "off" && setting != "false");
                            break;
                        case "save.mphfile.embedinvfile":
                            Settings.Default.EmbedInvFileInMph = (setting != "off" && setting != "false");
                            break;
                        case "save.optionsdialog.showwhensave":
                            Settings.Default.ShowSaveOptionsDialog = (setting != "off" && setting != "false");
                            break;
                    }

                    Settings.Default.Save();
                }
            }
            catch (Exception e)
            {
                LogHandler.LogException(e);
            }

            return "";
        }

        /// <summary>
        /// Callers need only this one call: each setting takes its argument, the values are
        /// persisted, and they are then pushed to the preferences.
        /// </summary>
        public static void UpdateSettings(
            bool saveInvFile,
            bool embedPathInInvFile,
            bool embedInvFileInMph,
            bool showSaveOptionsDialog)
        {

            if (saveInvFile)
            {
                Settings.Default.SaveInvFile = true;
            } else {
                Settings.Default.SaveInvFile = false;
            }

            if (embedPathInInvFile)
            {
                Settings.Default.EmbedPathInInvFile = true;
            } else {
                Settings.Default.EmbedPathInInvFile = false;
            }

            if (embedInvFileInMph)
            {
                Settings.Default.EmbedInvFileInMph = true;
            } else {
                Settings.Default.EmbedInvFileInMph = false;
            }

            if (showSaveOptionsDialog)
            {
                Settings.Default.ShowSaveOptionsDialog = true;
            } else {
                Settings.Default.ShowSaveOptionsDialog = false;
            }

            Settings.Default.Save();

            SyncSettingsToPreferences();
        }

        public static void SyncSettingsToPreferences()
        {
            // Raised before the first SetPreference, so PreferenceChanged ignores calls made
            // during the push.
            m_isSyncingToPreferences = true;
            try
            {
                if (Settings.Default.SaveInvFile)
                {
                    SetPreference("save.invfile.saveinvfile", "BooleanProp", "True");
                } else {
                    // When SaveInvFile is off, savemphpath is written as False here. The
                    // EmbedPathInInvFile block below then writes it again, so its final value
                    // follows EmbedPathInInvFile.
                    SetPreference("save.invfile.savemphpath", "BooleanProp", "False");
                    SetPreference("save.invfile.saveinvfile", "BooleanProp", "False");
                }

                if (Settings.Default.EmbedPathInInvFile)
                {
                    SetPreference("save.invfile.savemphpath", "BooleanProp", "True");
                } else {
                    SetPreference("save.invfile.savemphpath", "BooleanProp", "False");
                }

                if (Settings.Default.EmbedInvFileInMph)
                {
                    SetPreference("save.mphfile.embedinvfile", "BooleanProp", "True");
                } else {
                    SetPreference("save.mphfile.embedinvfile", "BooleanProp", "False");
                }

                if (Settings.Default.ShowSaveOptionsDialog)
                {
                    SetPreference("save.optionsdialog.showwhensave", "BooleanProp", "True");
                } else {
                    SetPreference("save.optionsdialog.showwhensave", "BooleanProp", "False");
                }

                // Runs once, after all four keys have been set.
                CsCommands.SavePreferences();
            }
            catch (Exception e)
            {
                LogHandler.LogException(e);
            }
            finally
            {
                m_isSyncingToPreferences = false;
            }
        }
    }
}
