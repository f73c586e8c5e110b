/*
 * Backs a preferences dialog by exposing localized captions and checked, enabled, selected and
 * text state as plain properties, and by moving that state between IExcelAddinSettings and the
 * Preferences form. Execute fills the two combo boxes, loads the stored settings into the
 * properties, then shows the form modally with this object as its data source. UpdatePreferences
 * does the reverse: it copies the properties back into the settings, and into the stored user
 * credentials when asked, before saving. The Update...Setting methods keep dependent state in
 * step, such as the language combo's selection and enabled flag, or the scaling track bar with its
 * labels.
 */
using System;
using System.Drawing;
using System.Linq;
using ExcelAddIn1.Properties;

namespace ExcelAddIn1
{
    public class OpenPreferences : ICommand
    {
        // dependency properties
        private readonly ICommonServiceBuilder _Builder;
        private readonly IExcelAddinSettings _Settings;
        /// <summary>
        /// Created by the builder in the constructor; every caption property tests it for null and
        /// yields an empty string rather than throwing.
        /// </summary>
        private readonly LLutil.ILocalisationResolver _Localisation;
        private readonly ILiveLinkRibbon _Ribbon;

        // Window title
        public string Title { get { return _Localisation != null ? _Localisation.LocalizeAndCapitalize("Preferences", false) : string.Empty; } }

        #region GROUPBOXES
        /// <summary>
        /// Captions are looked up on every read, so they follow whatever language the resolver
        /// currently uses.
        /// </summary>
        public string GraphicsGroupBox { get { return _Localisation != null ? _Localisation.Localize("Graphics") : string.Empty; } }
        public string ParametersGroupBox { get { return _Localisation != null ? _Localisation.Localize("Parameters") : string.Empty; } }
        public string DataFormattingGroupBox { get { return _Localisation != null ? _Localisation.Localize("Data_formatting") : string.Empty; } }
        public string ServerGroupBox { get { return _Localisation != null ? _Localisation.Localize("Server") : string.Empty; } }
        public string ProgressBarGroupBox { get { return _Localisation != null ? _Localisation.Localize("Progress_bar") : string.Empty; } }
        public string LanguageGroupBox { get { return _Localisation != null ? _Localisation.Localize("Language") : string.Empty; } }
        #endregion

        #region CHECKBOXES
        public string FormatHeadersCheckBoxText { get { return _Localisation != null ? _Localisation.Localize("Format_headers") : string.Empty; } }
        /// <summary>
        /// Checked flags are plain state: SetDefaults fills them from the settings and
        /// UpdatePreferences writes them back.
        /// </summary>
        public bool FormatHeadersCheckBoxChecked { get; set; }
        public string FrameRegionsCheckBoxText { get { return _Localisation != null ? _Localisation.Localize("Frame_regions") : string.Empty; } }
        public bool FrameRegionsCheckBoxChecked { get; set; }
        public string AutoWidthCheckBoxText { get { return _Localisation != null ? _Localisation.Localize("Auto_adjust_column_width") : string.Empty; } }
        public bool AutoWidthCheckBoxChecked { get; set; }
        public string SplitCheckBoxText { get { return _Localisation != null ? _Localisation.Localize("Split_value_from_unit_when_loading_parameters") : string.Empty; } }
        public bool SplitCheckBoxChecked { get; set; }
        public string ThumbnailCheckBoxText { get { return _Localisation != null ? _Localisation.Localize("Show_model_thumbnail") : string.Empty; } }
        public bool ThumbnailCheckBoxChecked { get; set; }
        public string ShowProgressCheckBoxText { get { return _Localisation != null ? _Localisation.Localize("Show_progress") : string.Empty; } }
        public bool ShowProgressCheckBoxChecked { get; set; }
        public string StartServerCheckBoxText { get { return _Localisation != null ? _Localisation.Localize("Start_new_server") : string.Empty; } }
        public bool StartServerCheckBoxChecked { get; set; }
        public string UseGraphicsCheckBoxText { get { return _Localisation != null ? _Localisation.Localize("Use_graphics_server") : string.Empty; } }
        public bool UseGraphicsCheckBoxChecked { get; set; }
        /// <summary>
        /// Nothing in this class assigns this flag or ClassKitLicenseCheckBoxEnabled, so they keep
        /// whatever value they are given from outside.
        /// </summary>
        public bool UseGraphicsCheckBoxEnabled { get; set; }
        public string ClassKitLicenseCheckBoxText { get { return _Localisation != null ? _Localisation.Localize("Class_kit_license") : string.Empty; } }
        public bool ClassKitLicenseCheckBoxChecked { get; set; }
        public bool ClassKitLicenseCheckBoxEnabled { get; set; }
        #endregion

        #region LABELS
        /// <summary>
        /// Label captions get a trailing colon, e.g. a resolver result X is shown as "X:".
        /// </summary>
        public string GeometryDetailLabel { get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Geometry_detail")) : string.Empty; } }
        /// <summary>
        /// Filled by SetDetailsComboBoxData; indices 0, 1 and 2 map to GeometryDetail 8, 6 and 4 in
        /// SetDefaults and UpdatePreferences.
        /// </summary>
        public string[] DetailComboBox { get; set; }
        public int DetailComboBoxSelected { get; set; }
        public bool DetailComboBoxEnabled { get; set; }
        public string GraphicsScaleLabel { get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Graphics_scale")) : string.Empty; } }
        public bool GraphicsScaleLabelEnabled { get; set; }
        public string SmallLabel { get { return _Localisation != null ? _Localisation.Localize("small[size]") : string.Empty; } }
        public bool SmallLabelEnabled { get; set; }
        public string LargeLabel { get { return _Localisation != null ? _Localisation.Localize("large[size]") : string.Empty; } }
        public bool LargeLabelEnabled { get; set; }
        public string InsertGraphicsLabel { get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Insert_graphics_using")) : string.Empty; } }
        public string ExportRibbonButtonText { get { return _Localisation != null ? _Localisation.Localize("Export[file]") : string.Empty; } }
        /// <summary>
        /// Export and Snapshot act as a pair chosen from InsertGraphics; only
        /// ExportRibbonButtonChecked is saved back, as InsertGraphics.
        /// </summary>
        public bool ExportRibbonButtonChecked { get; set; }
        public string SnapshotRibbonButtonText { get { return _Localisation != null ? _Localisation.Localize("Snapshot") : string.Empty; } }
        public bool SnapshotRibbonButtonChecked { get; set; }
        public string DetectedLanguageRibbonButtonText { get { return _Localisation != null ? _Localisation.Localize("Use_detected_language") : string.Empty; } }
        /// <summary>
        /// Detected and manual language form a similar pair chosen from ManualLanguage.
        /// </summary>
        public bool DetectedLanguageRibbonButtonChecked { get; set; }
        public string ManualLanguageRibbonButtonText { get { return _Localisation != null ? _Localisation.Localize("Set_language_manually") : string.Empty; } }
        public bool ManualLanguageRibbonButtonChecked { get; set; }
        public string[] LanguageComboBox { get; set; }
        /// <summary>
        /// Index into SupportedLanguageCodes; -1 when FindIndex finds no match for the language.
        /// </summary>
        public int LanguageComboBoxSelected { get; set; }
        public bool LanguageComboBoxEnabled { get; set; }
        public string ServerLabel { get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Server")) : string.Empty; } }
        public string PortLabel { get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Port")) : string.Empty; } }
        public string UsernameLabel { get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Username")) : string.Empty; } }
        public string PasswordLabel { get { return _Localisation != null ? string.Format("{0}:", _Localisation.Localize("Password")) : string.Empty; } }
        #endregion

        #region BUTTONS
        public string OkButton { get { return _Localisation != null ? _Localisation.Localize("OK") : string.Empty; } }
        public string CancelButtonText { get { return _Localisation != null ? _Localisation.Localize("Cancel") : string.Empty; } }
        #endregion

        // form icon
        public Icon FormIcon { get { return Icon.FromHandle(Resources.llexcel_dice.GetHicon()); } }

        // Track bar/text box
        public int ScalingTrackBar { get; set; }
        public bool ScalingTrackBarEnabled { get; set; }
        /// <summary>
        /// Host and port text are only written back when the start-new-server option is off.
        /// </summary>
        public string HostTextBox { get; set; }
        public bool HostTextBoxEnabled { get; set; }
        public string PortTextBox { get; set; }
        public bool PortTextBoxEnabled { get; set; }
        /// <summary>
        /// Username and password come from the Rennetor user manager, not from the add-in settings.
        /// </summary>
        public string UsernameTextBox { get; set; }
        public bool UsernameTextBoxEnabled { get; set; }
        public string PasswordTextBox { get; set; }
        public bool PasswordTextBoxEnabled { get; set; }

        // Internal states
        public bool UsernameUpdated { get; set; }
        public bool PasswordUpdated { get; set; }
        /// <summary>
        /// Initialised switches UpdateManualLanguageSetting from the stored language to the
        /// detected one; SetDefaults resets it and both Updated flags to false.
        /// </summary>
        public bool Initialised { get; set; }

        /// <summary>
        /// Supplies the stored credentials shown in the form and receives new ones in
        /// UpdatePreferences.
        /// </summary>
        readonly IRennetorUserManager _RennetorUserManager = new RennetorUserManager();

        // Constructor
        public OpenPreferences(ICommonServiceBuilder commonServiceBuilder, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            // Each dependency is required; a null argument fails construction before any field is
            // set.
            if (commonServiceBuilder == null)
                throw new ArgumentNullException("commonServiceBuilder");
            if (ribbon == null)
                throw new ArgumentNullException("ribbon");
            if (settings == null)
                throw new ArgumentNullException("settings");

            _Builder = commonServiceBuilder;
            _Ribbon = ribbon;
            _Settings = settings;
            _Localisation = _Builder.CreateLocalisationResolver();
        }

        /// <summary>
        /// Order matters: the combo boxes are filled before SetDefaults picks indices into them,
        /// and ShowDialog blocks until the form closes, after which the using block disposes the
        /// form.
        /// </summary>
        public void Execute()
        {
            // Set paremeters in comboboxes
            SetLanguageComboBoxData();
            SetDetailsComboBoxData();
            // Start
            SetDefaults();
            using (var preferences = new Preferences(this))
            {
                preferences.ShowDialog();
            }
        }

        /// <summary> Set default preferences states </summary>
        void SetDefaults()
        {
            // Set default states
            SplitCheckBoxChecked = _Settings.SplitValue;
            ThumbnailCheckBoxChecked = _Settings.Thumbnail;
            FormatHeadersCheckBoxChecked = _Settings.Formatting;
            FrameRegionsCheckBoxChecked = _Settings.Frames;
            AutoWidthCheckBoxChecked = _Settings.AutoWidth;
            // The cast truncates toward zero, e.g. Scaling 1.25 gives 125 and 0.999 gives 99.
            ScalingTrackBar = (int)(_Settings.Scaling * 100f);
            // Only one of the two buttons is set true here; the other keeps its current value.
            if (_Settings.InsertGraphics)
                ExportRibbonButtonChecked = true;
            else
                SnapshotRibbonButtonChecked = true;

            // Scaling controls are enabled unless Snapshot was chosen.
            ToggleScalingTrackBarEnableState(!SnapshotRibbonButtonChecked);

            // Maps stored detail levels 8, 6 and 4 to combo indices 0, 1 and 2; any other value
            // leaves DetailComboBoxSelected unchanged, which is 0 on a new instance.
            switch (_Settings.GeometryDetail)
            {
                case 8:
                    DetailComboBoxSelected = 0;
                    break;
                case 6:
                    DetailComboBoxSelected = 1;
                    break;
                case 4:
                    DetailComboBoxSelected = 2;
                    break;
            }

            ShowProgressCheckBoxChecked = _Settings.ShowProgress;
            StartServerCheckBoxChecked = _Settings.StartServer;
            UseGraphicsCheckBoxChecked = _Settings.UseGraphics;
            ClassKitLicenseCheckBoxChecked = _Settings.ClassKitLicense;

            if (_Settings.ManualLanguage)
                ManualLanguageRibbonButtonChecked = true;
            else
                DetectedLanguageRibbonButtonChecked = true;

            // Runs after the language buttons are set because it reads
            // ManualLanguageRibbonButtonChecked to enable the combo; Initialised is only reset
            // below, so on a new instance it is still false and the stored language is selected.
            UpdateManualLanguageSetting();

            HostTextBox = _Settings.HostName;
            PortTextBox = _Settings.Port;
            UsernameTextBox = _RennetorUserManager.Username;
            PasswordTextBox = _RennetorUserManager.Password;
            UsernameUpdated = false;
            PasswordUpdated = false;
            Initialised = false;
        }

        /// <summary>
        /// updateuser decides whether the username and password fields go to the user manager; all
        /// other fields are written regardless, and Save runs last so every change is persisted
        /// together.
        /// </summary>
        public void UpdatePreferences(bool updateuser)
        {
            #region Update data formatting
            _Settings.SplitValue = SplitCheckBoxChecked;
            _Settings.Thumbnail = ThumbnailCheckBoxChecked;
            _Settings.Formatting = FormatHeadersCheckBoxChecked;
            _Settings.Frames = FrameRegionsCheckBoxChecked;
            _Settings.AutoWidth = AutoWidthCheckBoxChecked;
            #endregion

            #region Update graphics
            // Inverse of the SetDefaults scaling, e.g. 125 becomes 1.25.
            _Settings.Scaling = ScalingTrackBar / 100f;
            // Indices outside 0 to 2 leave GeometryDetail as stored.
            switch (DetailComboBoxSelected)
            {
                case 0:
                    _Settings.GeometryDetail = 8;
                    break;
                case 1:
                    _Settings.GeometryDetail = 6;
                    break;
                case 2:
                    _Settings.GeometryDetail = 4;
                    break;
            }
            _Settings.InsertGraphics = ExportRibbonButtonChecked;
            #endregion

            #region Update language
            // Update ribbon if language is changed
            var updateRibbon = false;
            // Compares the stored language with the combo's selection before Language is
            // overwritten below; a selection of -1 skips the test, so the ribbon is not refreshed.
            if (LanguageComboBoxSelected >= 0)
                if (_Settings.Language != _Localisation.SupportedLanguageCodes[LanguageComboBoxSelected])
                    updateRibbon = true;

            // In detected mode the language is recomputed from LanguageId rather than read from
            // the combo.
            if (DetectedLanguageRibbonButtonChecked)
            {
                _Settings.ManualLanguage = false;
                _Settings.Language = GetDetectedLanguage();
            }
            else
            {
                // Manual mode indexes SupportedLanguageCodes directly with the combo selection.
                _Settings.ManualLanguage = true;
                _Settings.Language = _Localisation.SupportedLanguageCodes[LanguageComboBoxSelected];
            }

            // Update Ribbon
            if (updateRibbon)
                _Ribbon.SetLanguage(true, true);
            #endregion

            #region Update Rennetor communication
            _Settings.ShowProgress = ShowProgressCheckBoxChecked;
            _Settings.StartServer = StartServerCheckBoxChecked;
            _Settings.UseGraphics = UseGraphicsCheckBoxChecked;
            _Settings.ClassKitLicense = ClassKitLicenseCheckBoxChecked;

            // Server address and credentials are kept only for an existing server; with
            // start-new-server on, the text boxes are ignored.
            if (!StartServerCheckBoxChecked)
            {
                _Settings.HostName = HostTextBox.Trim();
                _Settings.Port = PortTextBox.Trim();
                // Trimmed values are stored, e.g. " user " becomes "user".
                if (updateuser)
                    _RennetorUserManager.SetUserData(UsernameTextBox.Trim(), PasswordTextBox.Trim());
            }
            #endregion

            _Settings.Save();
        }

        /// <summary>
        /// Acts only in detected mode: it selects the detected language in the combo (or -1 if
        /// unsupported) and locks the combo.
        /// </summary>
        public void UpdateDetectedLanguageSetting()
        {
            if (!DetectedLanguageRibbonButtonChecked)
                return;
            var detectedLanguage = GetDetectedLanguage();
            LanguageComboBoxSelected = _Localisation.SupportedLanguageCodes.ToList().FindIndex(x => x == detectedLanguage);
            LanguageComboBoxEnabled = false;
        }

        string GetDetectedLanguage()
        {
            // CultureInfo throws CultureNotFoundException for an unknown culture; otherwise the
            // resolver maps the culture to its closest supported code.
            var ci = new System.Globalization.CultureInfo(_Settings.LanguageId);
            var closestLanguage = _Localisation.ConvertCultureInfoToClosestRENNETORCode(ci);
            return closestLanguage;
        }

        /// <summary>
        /// Selects the stored language, or the detected one once Initialised is true, and enables
        /// the combo only in manual mode.
        /// </summary>
        public void UpdateManualLanguageSetting()
        {
            var language = Initialised ? GetDetectedLanguage() : _Settings.Language;
            LanguageComboBoxSelected = _Localisation.SupportedLanguageCodes.ToList().FindIndex(x => x == language);
            LanguageComboBoxEnabled = ManualLanguageRibbonButtonChecked;
        }

        /// <summary>
        /// Returns early when Export is not checked, so calling it when the button is cleared
        /// changes nothing.
        /// </summary>
        public void UpdateExportRibbonSetting()
        {
            if (!ExportRibbonButtonChecked)
                return;
            //export ribbon is checked - enable scaling
            ToggleScalingTrackBarEnableState(true);
        }

        /// <summary>
        /// Same pattern as the Export handler: it does nothing unless Snapshot is checked.
        /// </summary>
        public void UpdateSnapshotRibbonSetting()
        {
            if (!SnapshotRibbonButtonChecked)
                return;
            //snapshot ribbon is checked - disable scaling
            ToggleScalingTrackBarEnableState(false);
        }

        /// <summary>
        /// Keeps the track bar and its three labels in the same enabled state.
        /// </summary>
        private void ToggleScalingTrackBarEnableState(bool enabled)
        {
            ScalingTrackBarEnabled = enabled;
            GraphicsScaleLabelEnabled = enabled;
            SmallLabelEnabled = enabled;
            LargeLabelEnabled = enabled;
        }

        // Setting up combobox data
        private void SetLanguageComboBoxData()
        {
            // English is standard RENNETOR language
            LanguageComboBox = _Localisation.SupportedLanguageNames;
            // With an English interface the raw names are used; otherwise each entry becomes the
            // localized name followed by the raw name in parentheses.
            if (!_Localisation.RennetorLanguage.Equals("en_US"))
            {
                var currentNames = _Localisation.SupportedLanguageNames;
                var supportedNames = new string[currentNames.Length];
                for (var i = 0; i < currentNames.Length; i++)
                {
                    // Names with a space become a lookup key: ", " turns into "_", the text is
                    // lowercased and then its first character uppercased, e.g. "Abc, Def" gives
                    // "Abc_def"; names without a space are looked up as they are.
                    if (currentNames[i].Contains(' '))
                    {
                        currentNames[i] = currentNames[i].Replace(", ", "_").ToLower();
                        currentNames[i] = currentNames[i].First().ToString().ToUpper() + currentNames[i].Substring(1);
                    }
                    supportedNames[i] = string.Format("{0} ({1})", _Localisation.Localize(currentNames[i]), _Localisation.SupportedLanguageNames[i]);
                }
                LanguageComboBox = supportedNames;
            }
        }

        private void SetDetailsComboBoxData()
        {
            // The array order fixes the index mapping: Coarse 0, Normal 1, Fine 2.
            var levels = new[] { "Coarse", "Normal", "Fine" };
            for (var i = 0; i < levels.Length; i++)
                levels[i] = _Localisation.Localize(levels[i]);
            DetailComboBox = levels;
            DetailComboBoxEnabled = true;
        }
    }
}
