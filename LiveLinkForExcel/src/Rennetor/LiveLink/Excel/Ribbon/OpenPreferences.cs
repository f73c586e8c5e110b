namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Rennetor.LiveLink.Excel.Core;
    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Core.Util;
    using Rennetor.LiveLink.Excel.Ribbon.Properties;

    /// <summary>
    /// Implements the command behind the preferences form
    /// </summary>
    public class OpenPreferences : ICommand
    {
        /// <summary>
        /// The field is never read or written in this class.
        /// </summary>
        private bool _AutomaticParameterUpdateCheckBoxText;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly IExcelAddinSettings _Settings;
        private readonly ILocalisationResolver _Localisation;
        private readonly ILiveLinkRibbon _Ribbon;

        /// <summary>
        /// Initializes a new instance of the OpenPreferences class
        /// </summary>
        /// <param name="ribbonServiceBuilder">interface of a class Builder for the Ribbon services</param>
        /// <param name="ribbon">interface of class LiveLinkRibbon</param>
        /// <param name="settings">interface of addin settings</param>
        public OpenPreferences(IRibbonServiceBuilder ribbonServiceBuilder, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            this._Builder = ribbonServiceBuilder;
            this._Ribbon = ribbon;
            this._Settings = settings;
            this._Localisation = this._Builder.CreateLocalisationResolver();
        }

        #region Properties

        /// <summary>
        /// Gets the title string of the Preferences form
        /// </summary>
        public string Title
        {
            get
            {
                return this._Localisation != null ? this._Localisation.LocalizeAndCapitalize("Preferences", false) : string.Empty;
            }
        }

        /// <summary>
        /// Gets the string for the Graphics group box label
        /// </summary>
        public string GraphicsGroupBox
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Graphics") : string.Empty;
            }
        }

        /// <summary>
        /// Gets the string for the Parameters group box label
        /// </summary>
        public string ParametersGroupBox
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Parameters") : string.Empty;
            }
        }

        /// <summary>
        /// Gets the string for the Data Formatting group box label
        /// </summary>
        public string DataFormattingGroupBox
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Data_formatting") : string.Empty;
            }
        }

        /// <summary>
        /// Gets the string for the Server group box label 
        /// </summary>
        public string ServerGroupBox
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Server") : string.Empty;
            }
        }

        /// <summary>
        /// Gets the string for the Progress group box label 
        /// </summary>
        public string ProgressBarGroupBox
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Progress_bar") : string.Empty;
            }
        }

        /// <summary>
        /// Gets the string for the Language group box label 
        /// </summary>
        public string LanguageGroupBox
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Language") : string.Empty;
            }
        }

        /// <summary>
        /// Gets the text for the Format checkbox label
        /// </summary>
        public string FormatHeadersCheckBoxText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Format_headers") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Format checkbox is checked
        /// </summary>
        public bool FormatHeadersCheckBoxChecked { get; set; }

        /// <summary>
        /// Gets the text for the Frame Regions label
        /// </summary>
        public string FrameRegionsCheckBoxText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Frame_regions") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Frame Regions checkbox is checked
        /// </summary>
        public bool FrameRegionsCheckBoxChecked { get; set; }

        /// <summary>
        /// Gets the string for the Automatic Width label
        /// </summary>
        public string AutoWidthCheckBoxText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Auto_adjust_column_width") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Automatic Width Checkbox is checked
        /// </summary>
        public bool AutoWidthCheckBoxChecked { get; set; }

        /// <summary>
        /// Gets the string for the Headers label
        /// </summary>
        public string SplitCheckBoxText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Split_value_from_unit_when_loading_parameters") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Split checkbox is checked
        /// </summary>
        public bool SplitCheckBoxChecked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the Automatic Parameter Update checkbox is checked
        /// </summary>
        public bool AutomaticParameterUpdateCheckBoxChecked { get; set; }

        /// <summary>
        /// Gets the string for the Automatic Update checkbox text
        /// </summary>
        public string AutomaticParameterUpdateCheckBoxText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Automatic_update") : string.Empty;
            }
        }

        /// <summary>
        /// Gets the string for the Thumbnail label text
        /// </summary>
        public string ThumbnailCheckBoxText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Show_model_thumbnail") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Thumbnail checkbox is checked
        /// </summary>
        public bool ThumbnailCheckBoxChecked { get; set; }

        /// <summary>
        /// Gets the string for the Geometry Detail label
        /// </summary>
        public string GeometryDetailLabel
        {
            get
            {
                return this._Localisation != null ? string.Format("{0}:", this._Localisation.Localize("Geometry_detail")) : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the string array for the detail combo box
        /// </summary>
        public string[] DetailComboBox { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what value of geometry detail is selected in the detail combo box
        /// </summary>
        public int DetailComboBoxSelected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the Geometry Detail combo box is enabled
        /// </summary>
        public bool DetailComboBoxEnabled { get; set; }

        /// <summary>
        /// Gets the acquired string for the Graphics Scale label
        /// </summary>
        public string GraphicsScaleLabel
        {
            get
            {
                return this._Localisation != null ? string.Format("{0}:", this._Localisation.Localize("Graphics_scale")) : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Graphics Scale label is enabled
        /// </summary>
        public bool GraphicsScaleLabelEnabled { get; set; }

        /// <summary>
        /// Gets the accquired string of the Small label text
        /// </summary>
        public string SmallLabel
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("small[size]") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Small label is enabled
        /// </summary>
        public bool SmallLabelEnabled { get; set; }

        /// <summary>
        /// Gets the acquired string of the Large label text
        /// </summary>
        public string LargeLabel
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("large[size]") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Large label is enabled
        /// </summary>
        public bool LargeLabelEnabled { get; set; }

        /// <summary>
        /// Gets the string of the Graphics Scaling Trackbar
        /// </summary>
        public string InsertGraphicsLabel
        {
            get
            {
                return this._Localisation != null ? string.Format("{0}:", this._Localisation.Localize("Insert_graphics_using")) : string.Empty;
            }
        }

        /// <summary>
        /// Gets the text for the Export Ribbon Button
        /// </summary>
        public string ExportRibbonButtonText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Export[file]") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Export Ribbon button is checked
        /// </summary>
        public bool ExportRibbonButtonChecked { get; set; }

        /// <summary>
        /// Gets the text for the Snapshot Ribbon Button
        /// </summary>
        public string SnapshotRibbonButtonText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Snapshot") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Snapshot ribbon button is checked
        /// </summary>
        public bool SnapshotRibbonButtonChecked { get; set; }

        /// <summary>
        /// Gets the text for the Detected Language Ribbon Button
        /// </summary>
        public string DetectedLanguageRibbonButtonText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Use_detected_language") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Detected Language Raibbon button is checked
        /// </summary>
        public bool DetectedLanguageRibbonButtonChecked { get; set; }

        /// <summary>
        /// Gets the text for the Manual Language button
        /// </summary>
        public string ManualLanguageRibbonButtonText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Set_language_manually") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the Manual Language Ribbon radio button is checked
        /// </summary>
        public bool ManualLanguageRibbonButtonChecked { get; set; }

        /// <summary>
        /// Gets or sets a string array of supported languages
        /// </summary>
        public string[] LanguageComboBox { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the value that has been selected in the language combo box
        /// </summary>
        public int LanguageComboBoxSelected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the Language combo box is enabled 
        /// </summary>
        public bool LanguageComboBoxEnabled { get; set; }

        /// <summary>
        /// Gets the string for the Show Progress checkbox
        /// </summary>
        public string ShowProgressCheckBoxText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Show_progress") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Show Progress check box is checked
        /// </summary>
        public bool ShowProgressCheckBoxChecked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Start Server checkbox is checked
        /// </summary>
        public bool StartServerCheckBoxChecked { get; set; }

        /// <summary>
        /// Gets the string value of the Graphics Server checkbox text
        /// </summary>
        public string UseGraphicsCheckBoxText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Use_graphics_server") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Use Graphics checkbox is checked
        /// </summary>
        public bool UseGraphicsCheckBoxChecked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the Use Graphics checkbox is enabled
        /// </summary>
        public bool UseGraphicsCheckBoxEnabled { get; set; }

        /// <summary>
        /// Gets the string value of the Class Kit License checkbox text
        /// </summary>
        public string ClassKitLicenseCheckBoxText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Class_kit_license") : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Class Kit check box is checked
        /// </summary>
        public bool ClassKitLicenseCheckBoxChecked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the Class KIt checkbox is enabled 
        /// </summary>
        public bool ClassKitLicenseCheckBoxEnabled { get; set; }

        /// <summary>
        /// Gets the string value of the OK button  text
        /// </summary>
        public string OkButton
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("OK") : string.Empty;
            }
        }

        /// <summary>
        /// Gets the string vale of the Cancel button text
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                return this._Localisation != null ? this._Localisation.Localize("Cancel") : string.Empty;
            }
        }

        /// <summary>
        /// Gets the form Icon
        /// </summary>
        public Icon FormIcon
        {
            get
            {
                return System.Drawing.Icon.FromHandle(Resources.llexcel_dice.GetHicon());
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the trackbar value of the Graphics Scale track bar
        /// </summary>
        public int ScalingTrackBar { get; set; }

        /// <summary>
        /// Gets or sets the enabled state of the Graphics Scaling Trackbar  indicating if it is enabled or disabled
        /// </summary>
        public bool ScalingTrackBarEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating if the form has been initialised
        /// </summary>
        public bool Initialised { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Implements the command behind the preferences form
        /// </summary>
        public void Execute()
        {
            // Both combo box lists are filled before SetDefaults, because SetDefaults selects
            // entries by index in them.
            this.SetLanguageComboBoxData();
            this.SetDetailsComboBoxData();
            // The form is bound to this object's properties, so they must hold the saved settings
            // before ShowDialog.
            this.SetDefaults();
            using (var frm = new Preferences(this))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Sets the initial values on the form
        /// </summary>
        private void SetDefaults()
        {
            this.SplitCheckBoxChecked = this._Settings.SplitValue;
            this.AutomaticParameterUpdateCheckBoxChecked = this._Settings.AutomaticParameterUpdate;
            this.ThumbnailCheckBoxChecked = this._Settings.Thumbnail;
            this.FormatHeadersCheckBoxChecked = this._Settings.Formatting;
            this.FrameRegionsCheckBoxChecked = this._Settings.Frames;
            this.AutoWidthCheckBoxChecked = this._Settings.AutoWidth;

            // Scaling is stored as a factor and the trackbar works in percent, e.g. 1.25 becomes
            // 125. The cast drops any fraction below one percent.
            this.ScalingTrackBar = (int)(this._Settings.Scaling * 100);
            // Exactly one of the two graphics radio properties is set true here, depending on the
            // saved InsertGraphics flag.
            if (this._Settings.InsertGraphics)
            {
                this.ExportRibbonButtonChecked = true;
                this.SnapshotRibbonButtonChecked = false;
            }
            else
            {
                this.SnapshotRibbonButtonChecked = true;
                this.ExportRibbonButtonChecked = false;
            }

            // In snapshot mode, the scaling trackbar and its labels start disabled; in export mode, enabled.
            this.ToggleScalingTrackBarEnableState(!this.SnapshotRibbonButtonChecked);

            // The saved detail level maps to the combo index: 8 is Coarse (0), 6 is Normal (1), 4
            // is Fine (2). This matches the list order in SetDetailsComboBoxData. Any other saved
            // value leaves the selection at its current value.
            switch (this._Settings.GeometryDetail)
            {
                case 8: this.DetailComboBoxSelected = 0; break;
                case 6: this.DetailComboBoxSelected = 1; break;
                case 4: this.DetailComboBoxSelected = 2; break;
            }

            this.ShowProgressCheckBoxChecked = this._Settings.ShowProgress;
            this.UseGraphicsCheckBoxChecked = this._Settings.UseGraphics;
            this.ClassKitLicenseCheckBoxChecked = this._Settings.ClassKitLicense;

            if (this._Settings.ManualLanguage)
            {
                this.ManualLanguageRibbonButtonChecked = true;
                this.DetectedLanguageRibbonButtonChecked = false;
            }
            else
            {
                this.DetectedLanguageRibbonButtonChecked = true;
                this.ManualLanguageRibbonButtonChecked = false;
            }

            // Reset on every Execute, so each opening of the form starts again from the saved
            // language.
            this.Initialised = false;

            // Initialised is false here, so the combo box is selected from the saved
            // Language, not the detected one.
            this.UpdateManualLanguageSetting();
        }

        /// <summary>
        /// The functionality called when a user clicks the OK button on the preferences form
        /// </summary>
        /// <param name="updateuser">A Boolean value indicating if the user settings should be updated</param>
        public void UpdatePreferences(bool updateuser)
        {
            this._Settings.SplitValue = this.SplitCheckBoxChecked;
            this._Settings.AutomaticParameterUpdate = this.AutomaticParameterUpdateCheckBoxChecked;
            this._Settings.Thumbnail = this.ThumbnailCheckBoxChecked;
            this._Settings.Formatting = this.FormatHeadersCheckBoxChecked;
            this._Settings.Frames = this.FrameRegionsCheckBoxChecked;
            this._Settings.AutoWidth = this.AutoWidthCheckBoxChecked;
            // The inverse of the load conversion, e.g. 125 becomes 1.25.
            this._Settings.Scaling = (float)this.ScalingTrackBar / 100;
            // The reverse of the mapping in SetDefaults. Keep both tables in step.
            switch (this.DetailComboBoxSelected)
            {
                case 0: this._Settings.GeometryDetail = 8; break;
                case 1: this._Settings.GeometryDetail = 6; break;
                case 2: this._Settings.GeometryDetail = 4; break;
            }

            this._Settings.InsertGraphics = this.ExportRibbonButtonChecked;

            bool updatelanguagesetting = false;
            // Compared against the saved Language before it is overwritten below. FindIndex
            // returns -1 when nothing matches, and the >= 0 test keeps that value from being used
            // as an index.
            if (this.LanguageComboBoxSelected >= 0 && this._Settings.Language != this._Localisation.SupportedLanguageCodes[this.LanguageComboBoxSelected])
            {
                updatelanguagesetting = true;
            }

            // In detected mode, the stored language comes from the culture in LanguageId, not from
            // the combo box.
            if (this.DetectedLanguageRibbonButtonChecked)
            {
                this._Settings.ManualLanguage = false;
                this._Settings.Language = this.GetDetectedLanguage();
            }
            else
            {
                this._Settings.ManualLanguage = true;
                if (this.LanguageComboBoxSelected >= 0)
                {
                    this._Settings.Language = this._Localisation.SupportedLanguageCodes[this.LanguageComboBoxSelected];
                }
            }

            if (updatelanguagesetting)
            {
                // Called after Language has been assigned, so the ribbon is relabelled with the
                // new value.
                this._Ribbon.SetLanguage(true, true);
            }

            this._Settings.ShowProgress = this.ShowProgressCheckBoxChecked;
            this._Settings.UseGraphics = this.UseGraphicsCheckBoxChecked;
            this._Settings.ClassKitLicense = this.ClassKitLicenseCheckBoxChecked;
            // Save runs last, after every setting, including the language, has been copied back.
            this._Settings.Save();
        }

        /// <summary>
        /// Updates the language machine readable setting (and language combo box) based on the user setting
        /// </summary>
        public void UpdateDetectedLanguageSetting()
        {
            // Paired radio buttons raise a change event on both the checked and the unchecked
            // button. Only the newly checked one acts.
            if (!this.DetectedLanguageRibbonButtonChecked)
            {
                // This event handler may have been called when unchecking the radio button, so we need to do nothing in this case.
                return;
            }

            string detectedLanguage = this.GetDetectedLanguage();
            // When the detected code is not in the supported list, FindIndex gives -1 and nothing
            // is selected.
            this.LanguageComboBoxSelected = this._Localisation.SupportedLanguageCodes.ToList().FindIndex(x => { return x == detectedLanguage; });
            this.LanguageComboBoxEnabled = false;
        }

        private string GetDetectedLanguage()
        {
            // A culture that cannot be resolved from LanguageId makes the CultureInfo constructor
            // throw.
            CultureInfo cultureInfo = new CultureInfo(this._Settings.LanguageId);
            string detectedLanguage = this._Localisation.ConvertCultureInfoToClosestRENNETORCode(cultureInfo);

            return detectedLanguage;
        }

        /// <summary>
        /// Updates the language combo box selection based on the machine readable setting
        /// </summary>
        public void UpdateManualLanguageSetting()
        {
            // Once Initialised is true, switching to manual mode preselects the detected language.
            // Before that, it preselects the saved one.
            string language = this.Initialised ? this.GetDetectedLanguage() : this._Settings.Language;

            this.LanguageComboBoxSelected = this._Localisation.SupportedLanguageCodes.ToList().FindIndex(x => { return x == language; });
            // The combo box is editable only in manual mode.
            this.LanguageComboBoxEnabled = this.ManualLanguageRibbonButtonChecked;
        }

        /// <summary>
        /// Enables the Graphics Scale TrackBar if the Export Ribbon button is checked
        /// </summary>
        public void UpdateExportRibbonSetting()
        {
            if (!this.ExportRibbonButtonChecked)
            {
                // This event handler may have been called when unchecking the radio button, so we need to do nothing in this case.
                return;
            }

            this.ToggleScalingTrackBarEnableState(true);
        }

        /// <summary>
        /// Disables the Graphics Scale TrackBar if the Snapshot Ribbon button is checked
        /// </summary>
        public void UpdateSnapshotRibbonSetting()
        {
            if (!this.SnapshotRibbonButtonChecked)
            {
                // This event handler may have been called when unchecking the radio button, so we need to do nothing in this case.
                return;
            }

            this.ToggleScalingTrackBarEnableState(false);
        }

        /// <summary>
        /// Enables the Graphics Scale Label Enabled state
        /// </summary>
        /// <param name="enabled">boolean value that determines if the Graphics Scale Label is enabled or not</param>
        private void ToggleScalingTrackBarEnableState(bool enabled)
        {
            // The trackbar and its three labels are always enabled or disabled together.
            this.ScalingTrackBarEnabled = enabled;
            this.GraphicsScaleLabelEnabled = enabled;
            this.SmallLabelEnabled = enabled;
            this.LargeLabelEnabled = enabled;
        }

        /// <summary>
        /// Sets the data for the Language combo box
        /// </summary>
        private void SetLanguageComboBoxData()
        {
            // For the en_US interface, the raw supported names are shown as they are.
            this.LanguageComboBox = this._Localisation.SupportedLanguageNames;

            // For other interfaces, each entry becomes "localised name (raw name)". The raw name
            // is kept so the language can still be recognised.
            if (!this._Localisation.RennetorLanguage.Equals("en_US"))
            {
                string[] original = this._Localisation.SupportedLanguageNames;
                string[] newvalues = new string[original.Length];
                for (int i = 0; i < original.Length; i++)
                {
                    // A name containing a space is turned into a resource key: ", " becomes "_",
                    // the text is lower-cased and the first letter upper-cased. For example,
                    // "Chinese, Simplified" becomes "Chinese_simplified".
                    if (original[i].Contains(' '))
                    {
                        original[i] = original[i].Replace(", ", "_").ToLower();
                        original[i] = original[i].First().ToString().ToUpper() + original[i].Substring(1);
                    }

                    newvalues[i] = string.Format("{0} ({1})", this._Localisation.Localize(original[i]), this._Localisation.SupportedLanguageNames[i]);
                }

                this.LanguageComboBox = newvalues;
            }
        }

        /// <summary>
        /// Sets the data for the geometry detail combo box
        /// </summary>
        private void SetDetailsComboBoxData()
        {
            // This order defines the combo indices 0, 1 and 2 used by the geometry detail mapping.
            string[] values = new string[] { "Coarse", "Normal", "Fine" };
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = this._Localisation.Localize(values[i]);
            }

            this.DetailComboBox = values;
            this.DetailComboBoxEnabled = true;
        }
        #endregion
    }
}
