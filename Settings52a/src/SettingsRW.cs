/*
 * Exposes a fixed set of application settings as static properties, nine flags and one string,
 * backed by the shared Properties.Settings.Default instance. Each getter returns the value
 * currently held in that instance. Each setter assigns the new value and then calls Save at once,
 * so a change persists without a separate commit step. Callers need no setup or call order, and
 * the properties share no state beyond that settings instance.
 */
namespace Settings52a
{
    public class SettingsRW
    {
        //bools
        public static bool GenerateMaterialSelections
        {
            // Reads the in-memory settings value, so an assignment made through this class is
            // visible here straight after the setter returns.
            get { return Settings52a.Properties.Settings.Default.GenerateMaterialSelections; }
            set
            {
                Settings52a.Properties.Settings.Default.GenerateMaterialSelections = value;
                // Save runs on every assignment, even when the value is unchanged. Setting three
                // flags in a row therefore writes the settings store three times.
                Settings52a.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// This property and the ones below repeat the same read, assign and save pattern. A new
        /// setting follows the same shape and must exist in Properties.Settings.
        /// </summary>
        public static bool SaveParameterListInSWFile
        {
            get { return Settings52a.Properties.Settings.Default.SaveParameterListInSWFile; }
            set
            {
                Settings52a.Properties.Settings.Default.SaveParameterListInSWFile = value;
                Settings52a.Properties.Settings.Default.Save();
            }
        }

        public static bool ShowSaveOptionsDialog
        {
            get { return Settings52a.Properties.Settings.Default.ShowSaveOptionsDialog; }
            set
            {
                Settings52a.Properties.Settings.Default.ShowSaveOptionsDialog = value;
                Settings52a.Properties.Settings.Default.Save();
            }
        }

        public static bool SaveSWFile
        {
            get { return Settings52a.Properties.Settings.Default.SaveSWFile; }
            set
            {
                Settings52a.Properties.Settings.Default.SaveSWFile = value;
                Settings52a.Properties.Settings.Default.Save();
            }
        }

        public static bool EmbedPathInSWFile
        {
            get { return Settings52a.Properties.Settings.Default.EmbedPathInSWFile; }
            set
            {
                Settings52a.Properties.Settings.Default.EmbedPathInSWFile = value;
                Settings52a.Properties.Settings.Default.Save();
            }
        }

        public static bool EmbedSWFileInMph
        {
            get { return Settings52a.Properties.Settings.Default.EmbedSWFileInMph; }
            set
            {
                Settings52a.Properties.Settings.Default.EmbedSWFileInMph = value;
                Settings52a.Properties.Settings.Default.Save();
            }
        }
        
        public static bool SelectServerAtStartup
        {
            get { return Settings52a.Properties.Settings.Default.SelectServerAtStartup; }
            set
            {
                Settings52a.Properties.Settings.Default.SelectServerAtStartup = value;
                Settings52a.Properties.Settings.Default.Save();
            }
        }
        
        public static bool TransferSelectionsToRENNETOR
        {
            get { return Settings52a.Properties.Settings.Default.TransferSelectionsToRENNETOR; }
            set
            {
                Settings52a.Properties.Settings.Default.TransferSelectionsToRENNETOR = value;
                Settings52a.Properties.Settings.Default.Save();
            }
        }

        public static bool SaveSelectionListInSWFile
        {
            get { return Settings52a.Properties.Settings.Default.SaveSelectionListInSWFile; }
            set
            {
                Settings52a.Properties.Settings.Default.SaveSelectionListInSWFile = value;
                Settings52a.Properties.Settings.Default.Save();
            }
        }
        
        //strings
        public static string LastLoadedVersion
        {
            // Returns whatever string was last stored, with no format check on it.
            get { return Settings52a.Properties.Settings.Default.LastLoadedVersion; }
            set
            {
                // The string is stored exactly as given, with no trimming, validation or null
                // check, before Save persists it.
                Settings52a.Properties.Settings.Default.LastLoadedVersion = value;
                Settings52a.Properties.Settings.Default.Save();
            }
        }
        
    }
}
