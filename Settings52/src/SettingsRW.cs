/*
 * Exposes a set of persisted application options as static properties that callers read and write
 * without touching the generated settings object directly. Each property forwards to the matching
 * member of the shared Settings52.Properties.Settings.Default instance, so all of them read from
 * and write to one in-memory store. Getters return whatever is currently held there; setters
 * assign the new value and then save at once, so a change outlives the process without any
 * separate commit call.
 */
using System;

namespace Settings52
{
    /// <summary>
    /// Holds no state of its own; every member is static and delegates to the shared settings
    /// instance, so there is nothing to construct or initialise before use.
    /// </summary>
    public class SettingsRW
    {
        public static Boolean GenerateMaterialSelections
        {
            get
            {
                return Settings52.Properties.Settings.Default.GenerateMaterialSelections;

            }
            set
            {
                Settings52.Properties.Settings.Default.GenerateMaterialSelections = value;
                // Saving right after the assignment persists the change immediately; because Save
                // writes the whole shared settings object, any other values changed on it since
                // the last save are written too, and setting several options in a row performs one
                // save per assignment.
                Settings52.Properties.Settings.Default.Save();

            }

        }
        public static Boolean SaveParameterListInSWFile
        {
            get
            {
                return Settings52.Properties.Settings.Default.SaveParameterListInSWFile;

            }
            set
            {
                Settings52.Properties.Settings.Default.SaveParameterListInSWFile = value;
                Settings52.Properties.Settings.Default.Save();

            }

        }

        public static Boolean ShowSaveOptionsDialog
        {
            get
            {
                return Settings52.Properties.Settings.Default.ShowSaveOptionsDialog;

            }
            set
            {
                Settings52.Properties.Settings.Default.ShowSaveOptionsDialog = value;
                Settings52.Properties.Settings.Default.Save();

            }

        }

        public static Boolean SaveSWFile
        {
            get
            {
                return Settings52.Properties.Settings.Default.SaveSWFile;

            }
            set
            {
                Settings52.Properties.Settings.Default.SaveSWFile = value;
                Settings52.Properties.Settings.Default.Save();

            }

        }

        public static Boolean EmbedPathInSWFile
        {
            get
            {
                return Settings52.Properties.Settings.Default.EmbedPathInSWFile;

            }
            set
            {
                Settings52.Properties.Settings.Default.EmbedPathInSWFile = value;
                Settings52.Properties.Settings.Default.Save();

            }

        }

        public static Boolean EmbedSWFileInMph
        {
            get
            {
                return Settings52.Properties.Settings.Default.EmbedSWFileInMph;

            }
            set
            {
                Settings52.Properties.Settings.Default.EmbedSWFileInMph = value;
                Settings52.Properties.Settings.Default.Save();

            }

        }

        public static Boolean SelectServerAtStartup
        {
            get
            {
                return Settings52.Properties.Settings.Default.SelectServerAtStartup;

            }
            set
            {
                Settings52.Properties.Settings.Default.SelectServerAtStartup = value;
                Settings52.Properties.Settings.Default.Save();

            }

        }

        public static Boolean TransferSelectionsToRENNETOR
        {
            get
            {
                return Settings52.Properties.Settings.Default.TransferSelectionsToRENNETOR;

            }
            set
            {
                Settings52.Properties.Settings.Default.TransferSelectionsToRENNETOR = value;
                Settings52.Properties.Settings.Default.Save();

            }

        }
        public static Boolean SaveSelectionListInSWFile
        {
            get
            {
                return Settings52.Properties.Settings.Default.SaveSelectionListInSWFile;

            }
            set
            {
                Settings52.Properties.Settings.Default.SaveSelectionListInSWFile = value;
                Settings52.Properties.Settings.Default.Save();

            }

        }

        /// <summary>
        /// The only non-Boolean option; it is a string kept in the same store and persisted the
        /// same way.
        /// </summary>
        public static String LastLoadedVersion
        {

            get
            {
                return Settings52.Properties.Settings.Default.LastLoadedVersion;
            }
            set
            {

                // The value is stored exactly as given, with no comparison against the current
                // value, so assigning an unchanged string still triggers a save.
                Settings52.Properties.Settings.Default.LastLoadedVersion = value;
                Settings52.Properties.Settings.Default.Save();

            }

        }



    }
}
