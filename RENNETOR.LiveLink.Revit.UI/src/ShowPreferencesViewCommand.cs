/*
 * Runs the modal preferences dialog for language, save-by-default and version choice. Execute
 * fills a PreferencesViewModel from Properties.Settings and the static VersionHandler, snapshots
 * the shown values, then blocks in ShowDialog. ApplyPreferences writes the view model back to the
 * settings, updates or clears the handler's selected version, saves, and compares a new snapshot
 * with the old one to decide on a restart notice. The result field carries the outcome of the OK
 * or Cancel callback back to Execute once the dialog closes. Localization, DialogsUtils and
 * VersionHandler are static and are set before Execute runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;
using RENNETOR.LiveLink.Revit.WPF;
using RENNETOR.LiveLink.Revit.WPF.ViewModels;
using RENNETOR.LiveLink.Revit.Interfaces.VersionHandling;
using System.Windows;
using System.Windows.Interop;

namespace RENNETOR.LiveLink.Revit.UI
{
    public class ShowPreferencesViewCommand
    {
        /// <summary>
        /// Snapshot of the preference values whose change calls for a restart; UseHighestVersion
        /// holds the inverse of the view model's SelectLiveLinkVersion.
        /// </summary>
        public class PreferenceSettings 
        {
            public bool SaveSettingsByDefault { get; set;}
            public String Language { get; set; }
            public bool UseSameLanguageAsRevit { get; set; }
            public String SelectedVersion { get; set; }
            public bool UseHighestVersion { get; set; }
            
            public PreferenceSettings(bool saveSettingsByDefault,String language,String selectedVersion,bool useHighestVersion, bool useSameLanguageAsRevit)
            {
                UseSameLanguageAsRevit = useSameLanguageAsRevit;
                UseHighestVersion = useHighestVersion;
                SelectedVersion = selectedVersion;
                SaveSettingsByDefault = saveSettingsByDefault;
                Language = language;
            }

            /// <summary>
            /// Compares the language, same-as-Revit language, selected version and highest-version
            /// values, using ordinal string equality; SaveSettingsByDefault is left out, so
            /// changing only that option shows no restart notice.
            /// </summary>
            public bool IsMatch(PreferenceSettings preferenceSettings)
            {
                if(UseSameLanguageAsRevit != preferenceSettings.UseSameLanguageAsRevit)
                {
                    return false;
                }
                else if(UseHighestVersion != preferenceSettings.UseHighestVersion)
                {
                    return false;
                }
                else if (SelectedVersion != preferenceSettings.SelectedVersion)
                {
                    return false;
                }
                else if (Language != preferenceSettings.Language)
                {
                    return false;
                }
                return true;
            }
        }
        
        #region call-in parameters
        public static ILocalization Localization { get; set; }
        public static IDialogUtils DialogsUtils { get; set; }
        public static IVersionHandler VersionHandler { get; set; }
        #endregion
        
        private PreferenceSettings oldPreferenceSettings;
        private CommandResult result;

        private Window window;
        private PreferencesViewModel preferencesViewModel;

        public CommandResult Execute()
        {
            // Stays Cancelled unless ApplyPreferences runs.
            result = CommandResult.Cancelled;

            window = WindowsUtils.CreateRennetorGuiWindow("RENNETOR " + Localization.Localize("Preferences"));
            window.SizeToContent = SizeToContent.WidthAndHeight;
            
            preferencesViewModel = new PreferencesViewModel();
            preferencesViewModel.Localize(Localization);

            if (VersionHandler != null)
            {
                // With more than one installed version the user may pick one; the shown choice is
                // the handler's selected version if there is one, otherwise the current version.
                if (VersionHandler.GetInstalledVersions().Count() > 1)
                {
                    preferencesViewModel.CanUserSelectLiveLinkVersions = true;
                    preferencesViewModel.SelectLiveLinkVersion = Properties.Settings.Default.SelectLiveLinkVersion;
                    preferencesViewModel.SelectableLiveLinkVersions = VersionHandler.GetInstalledVersions().Select(llv => llv.Name).ToList();
                    if (VersionHandler.HasSelectedVersion())
                    {
                        preferencesViewModel.SelectedLiveLinkVersion = VersionHandler.GetSelectedVersion().Name;
                    }
                    else
                    {
                        preferencesViewModel.SelectedLiveLinkVersion = VersionHandler.GetCurrentVersion().Name;
                    }
                }
                else if(VersionHandler.GetInstalledVersions().Count() == 1)
                {
                    preferencesViewModel.SelectableLiveLinkVersions = VersionHandler.GetInstalledVersions().Select(llv => llv.Name).ToList();
                    preferencesViewModel.SelectedLiveLinkVersion = VersionHandler.GetCurrentVersion().Name;
                    preferencesViewModel.SelectLiveLinkVersion = false;
                    Properties.Settings.Default.SelectLiveLinkVersion = false;
                }
            }
            else
            {
                preferencesViewModel.CanUserSelectLiveLinkVersions = false;
                preferencesViewModel.SelectLiveLinkVersion = false;

            }
            // Replaces the SelectLiveLinkVersion values chosen above with the stored setting in
            // every branch; after the single-version branch that setting is already false.
            preferencesViewModel.SelectLiveLinkVersion = Properties.Settings.Default.SelectLiveLinkVersion;
            preferencesViewModel.SaveSelectedByDefault = Properties.Settings.Default.SaveSelectedByDefault;

            if (Localization != null)
            {
                preferencesViewModel.Languages = Localization.GetAvailableRennetorLanguages().ToList();
            }
            else
            {
                // Without a localization service, only English is offered.
                preferencesViewModel.Languages = new List<string>() { "English" };
            }
            preferencesViewModel.UseSameLanguageAsRevit = Properties.Settings.Default.UseSameLanguageAsRevit;
            preferencesViewModel.SelectedLanguage = Properties.Settings.Default.SelectedLanguage;   
            
            preferencesViewModel.OnOk = ApplyPreferences;
            preferencesViewModel.OnCancel = CancelPreferences;
            preferencesViewModel.OnHelp = OnHelp;

            var preferencesView = new PreferencesView(preferencesViewModel);

            window.Content = preferencesView;

            // Taken after every view-model field is filled and before the dialog opens, so it
            // reflects what the user first saw.
            oldPreferenceSettings = GetPreferenceSettings();
            // Setting Owner to the Revit window handle makes the dialog owned by Revit's main
            // window.
            var wih = new WindowInteropHelper(window) { Owner = ViewUtilsBase.RevitWindowHandle };

            window.ShowDialog();
            return result;
        }

        private PreferenceSettings GetPreferenceSettings()
        {
            return new PreferenceSettings(preferencesViewModel.SaveSelectedByDefault, preferencesViewModel.SelectedLanguage,preferencesViewModel.SelectedLiveLinkVersion,!preferencesViewModel.SelectLiveLinkVersion,preferencesViewModel.UseSameLanguageAsRevit);
        }

        /// <summary>
        /// Runs from the OK callback while ShowDialog is still blocking Execute.
        /// </summary>
        private void ApplyPreferences()
        {
            Properties.Settings.Default.SaveSelectedByDefault = preferencesViewModel.SaveSelectedByDefault;
            Properties.Settings.Default.UseSameLanguageAsRevit = preferencesViewModel.UseSameLanguageAsRevit;
            Properties.Settings.Default.SelectedLanguage = preferencesViewModel.SelectedLanguage;
            if(VersionHandler != null)
            {
                if (preferencesViewModel.CanUserSelectLiveLinkVersions)
                {
                    Properties.Settings.Default.SelectLiveLinkVersion = preferencesViewModel.SelectLiveLinkVersion;
                    if (preferencesViewModel.SelectLiveLinkVersion)
                    {
                        // An empty version name leaves the handler's selection as it is.
                        if (!string.IsNullOrEmpty(preferencesViewModel.SelectedLiveLinkVersion))
                        {

                            // Changes the selection only when none exists or its name differs; the
                            // name is looked up among the installed versions, and a name that is
                            // not found changes nothing.
                            if ((VersionHandler.HasSelectedVersion() && VersionHandler.GetSelectedVersion().Name != preferencesViewModel.SelectedLiveLinkVersion) || !VersionHandler.HasSelectedVersion())
                            {
                                var selectedVersion = VersionHandler.GetInstalledVersions().Where(llv => llv.Name == preferencesViewModel.SelectedLiveLinkVersion).FirstOrDefault();
                                if (selectedVersion != null)
                                {
                                    VersionHandler.SetSelectedVersion(selectedVersion);
                                }
                            }
                        }
                    }
                    else
                    {
                        VersionHandler.ClearSelectedLiveLinkVersion();
                    }
                }
                else
                {
                    Properties.Settings.Default.SelectLiveLinkVersion = false;
                    VersionHandler.ClearSelectedLiveLinkVersion();
                }
            }
            else
            {
                Properties.Settings.Default.SelectLiveLinkVersion = false;
            }

            // Persists every setting written above, including the single-version false set during
            // Execute.
            Properties.Settings.Default.Save();
            // Set before Close, so Execute returns Succeeded once ShowDialog comes back.
            result = CommandResult.Succeeded;
            window.Close();

            // Read from the view model after the window closes but before the reference is
            // cleared; the comparison needs only these values.
            PreferenceSettings newPreferenceSettings = GetPreferenceSettings();
            preferencesViewModel = null;

            //if the preferences have changed we need to restart Revit
            if (DialogsUtils != null)
            {
                // For example, switching the language from English to German makes IsMatch false,
                // and the restart notice appears; the notice also needs DialogsUtils to be set.
                if (!oldPreferenceSettings.IsMatch(newPreferenceSettings))
                {
                    DialogsUtils.ShowInfoDialog("RENNETOR", "Revit_needs_to_be_restarted_for_the_change_to_take_effect", false);
                }
            }
        }

        /// <summary>
        /// result is already Cancelled from Execute, so assigning it again after Close leaves it
        /// unchanged.
        /// </summary>
        private void CancelPreferences()
        {
            window.Close();
            result = CommandResult.Cancelled;
        }

        private void OnHelp()
        {
            try
            {
                HelpContents.OpenHelpDesk("");
            }
            catch (Exception exception)
            {
                // Help failures are logged through the version handler's logger when there is one,
                // otherwise swallowed.
                if ((VersionHandler != null) && (VersionHandler.Logger != null))
                {
                    VersionHandler.Logger.LogException(exception);
                }
            }
        }
    }
}
