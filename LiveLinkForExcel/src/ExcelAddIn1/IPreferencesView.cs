/*
 * Declares what a preferences form exposes to the code that drives it. Every member is a get/set
 * property, so a caller can push values in and read them back. Most controls appear as a string of
 * displayed text paired with a bool for checked or enabled state. List controls pair a string
 * array of items with an int selected index. The interface has no logic, so any rule linking these
 * values, such as enabling one control when another is checked, lives in the implementing form or
 * its caller.
 */
using System.Drawing;

namespace ExcelAddIn1
{
    public interface IPreferencesView
    {
        string Title { get; set; }
        string GraphicsGroupBox { get; set; }
        string ParametersGroupBox { get; set; }
        string DataFormattingGroupBox { get; set; }
        string ServerGroupBox { get; set; }
        string ProgressBarGroupBox { get; set; }
        string LanguageGroupBox { get; set; }
        string FormatHeadersCheckBoxText { get; set; }
        bool FormatHeadersCheckBoxChecked { get; set; }
        string FrameRegionsCheckBoxText { get; set; }
        bool FrameRegionsCheckBoxChecked { get; set; }
        string AutoWidthCheckBoxText { get; set; }
        bool AutoWidthCheckBoxChecked { get; set; }
        string SplitCheckBoxText { get; set; }
        bool SplitCheckBoxChecked { get; set; }
        string ThumbnailCheckBoxText { get; set; }
        bool ThumbnailCheckBoxChecked { get; set; }
        string GeometryDetailLabel { get; set; }
        /// <summary>
        /// Items for the detail selector. DetailComboBoxSelected is an int index into this array,
        /// so it only has meaning within the array's bounds.
        /// </summary>
        string[] DetailComboBox { get; set; }
        int DetailComboBoxSelected { get; set; }

        bool DetailComboBoxEnabled { get; set; }

        string GraphicsScaleLabel { get; set; }

        bool GraphicsScaleLabelEnabled { get; set; }

        string SmallLabel { get; set; }

        bool SmallLabelEnabled { get; set; }

        string LargeLabel { get; set; }

        bool LargeLabelEnabled { get; set; }

        string InsertGraphicsLabel { get; set; }
        string ExportRibbonButtonText { get; set; }
        bool ExportRibbonButtonChecked { get; set; }
        string SnapshotRibbonButtonText { get; set; }
        bool SnapshotRibbonButtonChecked { get; set; }
        string DetectedLanguageRibbonButtonText { get; set; }
        bool DetectedLanguageRibbonButtonChecked { get; set; }
        string ManualLanguageRibbonButtonText { get; set; }
        bool ManualLanguageRibbonButtonChecked { get; set; }
        string[] LanguageComboBox { get; set; }
        int LanguageComboBoxSelected { get; set; }

        bool LanguageComboBoxEnabled { get; set; }

        string ShowProgressCheckBoxText { get; set; }
        bool ShowProgressCheckBoxChecked { get; set; }
        string StartServerCheckBoxText { get; set; }
        bool StartServerCheckBoxChecked { get; set; }
        string UseGraphicsCheckBoxText { get; set; }

        bool UseGraphicsCheckBoxChecked { get; set; }

        bool UseGraphicsCheckBoxEnabled { get; set; }

        string ClassKitLicenseCheckBoxText { get; set; }

        bool ClassKitLicenseCheckBoxChecked { get; set; }

        bool ClassKitLicenseCheckBoxEnabled { get; set; }

        string ServerLabel { get; set; }
        string PortLabel { get; set; }
        string UsernameLabel { get; set; }
        string PasswordLabel { get; set; }
        string OkButton { get; set; }
        string CancelButtonText { get; set; }
        Icon FormIcon { get; set; }
        /// <summary>
        /// The track bar position is a plain int with no range given here, so its bounds come from
        /// the implementing control.
        /// </summary>
        int ScalingTrackBar { get; set; }
        bool ScalingTrackBarEnabled { get; set; }

        /// <summary>
        /// Each server text box has a separate enabled flag, so a field's content and whether it
        /// can be edited are set independently.
        /// </summary>
        string HostTextBox { get; set; }

        bool HostTextBoxEnabled { get; set; }

        string PortTextBox { get; set; }

        bool PortTextboxEnabled { get; set; }

        string UsernameTextBox { get; set; }

        bool UsernameTextBoxEnabled { get; set; }

        string PasswordTextBox { get; set; }

        bool PasswordTextBoxEnabled { get; set; }

        /// <summary>
        /// UsernameUpdated and PasswordUpdated are kept apart from the text values, so whether a
        /// field changed is recorded separately from its content.
        /// </summary>
        bool UsernameUpdated { get; set; }

        bool PasswordUpdated { get; set; }

        /// <summary>
        /// Initialised is a settable flag held on the view itself, so set-up state travels with the
        /// form and not with the caller.
        /// </summary>
        bool Initialised { get; set; }

    }
}
