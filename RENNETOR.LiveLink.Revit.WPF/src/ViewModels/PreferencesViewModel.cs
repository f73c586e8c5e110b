/*
 * Holds the preferences dialog's choices as plain properties, along with the texts of its labels
 * and buttons. Localize replaces the English defaults with texts looked up under underscore keys.
 * The properties raise no change notifications, so a view sees only values set before it binds.
 */
using System.Collections.Generic;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.WPF.ViewModels
{
    /// <summary>
    /// The preferences dialog: saving settings by default, the language and the add-in version.
    /// </summary>
    public class PreferencesViewModel : ViewModelBase
    {
        public string SaveSelectedByDefaultText { get; private set; } = "Save settings in project by default";
        public string UseSameLanguageAsRevitText { get; private set; } = "Use the same language as Revit";
        public string SelectLiveLinkVersionText { get; private set; } = "Select LiveLink version";

        /// <summary>
        /// These values are filled and read back by whoever opens the dialog, since this class
        /// neither loads nor saves them.
        /// </summary>
        public bool SaveSelectedByDefault { get; set; }
        public bool UseSameLanguageAsRevit { get; set; }
        public List<string> Languages { get; set; }
        public string SelectedLanguage { get; set; }
        public bool CanUserSelectLiveLinkVersions { get; set; }
        public bool SelectLiveLinkVersion { get; set; }
        public List<string> SelectableLiveLinkVersions { get; set; }
        public string SelectedLiveLinkVersion { get; set; }

        public void Localize(ILocalization localization)
        {
            // Only the base's three button texts and this dialog's three labels are localized.
            CancelButtonText = localization.Localize("Cancel");
            OkButtonText = localization.Localize("Ok");
            HelpButtonText = localization.Localize("Help");
            SaveSelectedByDefaultText = localization.Localize("Save_settings_in_project_by_default");
            UseSameLanguageAsRevitText = localization.Localize("Use_the_same_language_as_Revit");
            SelectLiveLinkVersionText = localization.Localize("Select_LiveLink_version");
        }
    }
}
