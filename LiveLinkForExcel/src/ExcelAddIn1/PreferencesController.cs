/*
 * Connects a preferences form to an OpenPreferences command that holds the settings and their
 * labels. Construction calls Bind, which fills every view property from the command. The
 * check-change handlers push a single toggle into the command, let it recompute dependent state,
 * and copy the resulting enabled and selected states back to the view. OnOkButtonClick copies the
 * user's choices into the command and calls its UpdatePreferences. The start-server option
 * controls the server fields throughout: when it is checked, the credentials are blanked, host,
 * port and credentials are disabled, and the graphics and class-kit license options are enabled.
 */
using System;
using System.Windows.Forms;
namespace ExcelAddIn1 {
    public class PreferencesController : IPreferencesController , IFormController {
        /// <summary>
        /// The form being driven; it is only read and written through its properties and is never
        /// replaced.
        /// </summary>
        private readonly IPreferencesView _View;
        /// <summary>
        /// Held as ICommand, but every method casts it to OpenPreferences with as. Any other
        /// command type yields null, and the first property access then throws
        /// NullReferenceException.
        /// </summary>
        private readonly ICommand _Command;
        public PreferencesController(IPreferencesView view, ICommand command) {
            if (view == null) {
                throw new ArgumentNullException("preferencesview");
            }
            if (command == null) {
                throw new ArgumentNullException("command");
            }
            _View = view;
            _Command = command;
            // Binding in the constructor means the view is fully populated before any handler can
            // run.
            Bind();
        }
        /// <summary>
        /// Copies labels and values from the command, then derives the server-field states from the
        /// start-server flag exactly as OnStartServerCheckBoxCheckChanged does, so the form opens
        /// in the state that handler would produce.
        /// </summary>
        public void Bind() {
            OpenPreferences preferences = _Command as OpenPreferences;
            _View.AutoWidthCheckBoxText = preferences.AutoWidthCheckBoxText;
            _View.AutoWidthCheckBoxChecked = preferences.AutoWidthCheckBoxChecked;
            _View.DataFormattingGroupBox = preferences.DataFormattingGroupBox;
            _View.FormatHeadersCheckBoxChecked = preferences.FormatHeadersCheckBoxChecked;
            _View.FormatHeadersCheckBoxText = preferences.FormatHeadersCheckBoxText;
            _View.FrameRegionsCheckBoxChecked = preferences.FrameRegionsCheckBoxChecked;
            _View.FrameRegionsCheckBoxText = preferences.FrameRegionsCheckBoxText;
            _View.ParametersGroupBox = preferences.ParametersGroupBox;
            _View.SplitCheckBoxChecked = preferences.SplitCheckBoxChecked;
            _View.SplitCheckBoxText = preferences.SplitCheckBoxText;
            _View.DetailComboBox = preferences.DetailComboBox;
            _View.DetailComboBoxEnabled = preferences.DetailComboBoxEnabled;
            _View.DetailComboBoxSelected = preferences.DetailComboBoxSelected;
            _View.ExportRibbonButtonChecked = preferences.ExportRibbonButtonChecked;
            _View.ExportRibbonButtonText = preferences.ExportRibbonButtonText;
            _View.GeometryDetailLabel = preferences.GeometryDetailLabel;
            _View.GraphicsGroupBox = preferences.GraphicsGroupBox;
            _View.GraphicsScaleLabel = preferences.GraphicsScaleLabel;
            _View.GraphicsScaleLabelEnabled = preferences.GraphicsScaleLabelEnabled;
            _View.InsertGraphicsLabel = preferences.InsertGraphicsLabel;
            _View.SnapshotRibbonButtonChecked = preferences.SnapshotRibbonButtonChecked;
            _View.SnapshotRibbonButtonText = preferences.SnapshotRibbonButtonText;
            _View.ThumbnailCheckBoxChecked = preferences.ThumbnailCheckBoxChecked;
            _View.ThumbnailCheckBoxText = preferences.ThumbnailCheckBoxText;
            _View.LargeLabel = preferences.LargeLabel;
            _View.LargeLabelEnabled = preferences.LargeLabelEnabled;
            _View.SmallLabel = preferences.SmallLabel;
            _View.SmallLabelEnabled = preferences.SmallLabelEnabled;
            _View.ScalingTrackBar = preferences.ScalingTrackBar;
            _View.ScalingTrackBarEnabled = preferences.ScalingTrackBarEnabled;
            _View.ProgressBarGroupBox = preferences.ProgressBarGroupBox;
            _View.ShowProgressCheckBoxChecked = preferences.ShowProgressCheckBoxChecked;
            _View.ShowProgressCheckBoxText = preferences.ShowProgressCheckBoxText;
            _View.DetectedLanguageRibbonButtonChecked = preferences.DetectedLanguageRibbonButtonChecked;
            _View.DetectedLanguageRibbonButtonText = preferences.DetectedLanguageRibbonButtonText;
            _View.LanguageComboBox = preferences.LanguageComboBox;
            // The combo box is enabled from the manual-language flag rather than from
            // LanguageComboBoxEnabled, so it opens editable only when manual language selection is
            // on.
            _View.LanguageComboBoxEnabled = preferences.ManualLanguageRibbonButtonChecked;
            _View.LanguageComboBoxSelected = preferences.LanguageComboBoxSelected;
            _View.LanguageGroupBox = preferences.LanguageGroupBox;
            _View.ManualLanguageRibbonButtonChecked = preferences.ManualLanguageRibbonButtonChecked;
            _View.ManualLanguageRibbonButtonText = preferences.ManualLanguageRibbonButtonText;
            _View.ClassKitLicenseCheckBoxText = preferences.ClassKitLicenseCheckBoxText;
            _View.PasswordLabel = preferences.PasswordLabel;
            _View.PortLabel = preferences.PortLabel;
            _View.ServerGroupBox = preferences.ServerGroupBox;
            _View.ServerLabel = preferences.ServerLabel;
            _View.StartServerCheckBoxText = preferences.StartServerCheckBoxText;
            _View.UseGraphicsCheckBoxText = preferences.UseGraphicsCheckBoxText;
            _View.UsernameLabel = preferences.UsernameLabel;
            _View.StartServerCheckBoxChecked = preferences.StartServerCheckBoxChecked;
            _View.UseGraphicsCheckBoxChecked = preferences.UseGraphicsCheckBoxChecked;
            _View.ClassKitLicenseCheckBoxChecked = preferences.ClassKitLicenseCheckBoxChecked;
            _View.HostTextBox = preferences.HostTextBox;
            _View.PortTextBox = preferences.PortTextBox;
            // With startServer true, the view gets empty username and password boxes even though
            // the command still holds the stored credentials.
            bool startServer = preferences.StartServerCheckBoxChecked;
            _View.UsernameTextBox = startServer ? string.Empty : preferences.UsernameTextBox;
            _View.PasswordTextBox = startServer ? string.Empty : preferences.PasswordTextBox;
            _View.UseGraphicsCheckBoxEnabled = startServer;
            _View.ClassKitLicenseCheckBoxEnabled = startServer;
            _View.HostTextBoxEnabled = !startServer;
            _View.PortTextboxEnabled = !startServer;
            _View.UsernameTextBoxEnabled = !startServer;
            _View.PasswordTextBoxEnabled = !startServer;
            // The update flags come from the command, so the form starts with the command's own
            // record of whether credentials were edited.
            _View.UsernameUpdated = preferences.UsernameUpdated;
            _View.CancelButtonText = preferences.CancelButtonText;
            _View.FormIcon = preferences.FormIcon;
            _View.OkButton = preferences.OkButton;
            _View.Title = preferences.Title;
            _View.PasswordUpdated = preferences.PasswordUpdated;
            _View.Initialised = preferences.Initialised;
        }
        /// <summary>
        /// Copies back only user-editable values; labels, group-box texts and other display-only
        /// properties are not written to the command.
        /// </summary>
        public void OnOkButtonClick() {
            OpenPreferences preferences = _Command as OpenPreferences;
            preferences.FormatHeadersCheckBoxChecked = _View.FormatHeadersCheckBoxChecked;
            preferences.FrameRegionsCheckBoxChecked = _View.FrameRegionsCheckBoxChecked;
            preferences.AutoWidthCheckBoxChecked = _View.AutoWidthCheckBoxChecked;
            preferences.SplitCheckBoxChecked = _View.SplitCheckBoxChecked;
            preferences.ThumbnailCheckBoxChecked = _View.ThumbnailCheckBoxChecked;
            preferences.ScalingTrackBar = _View.ScalingTrackBar;
            preferences.DetailComboBoxSelected = _View.DetailComboBoxSelected;
            preferences.ExportRibbonButtonChecked = _View.ExportRibbonButtonChecked;
            preferences.ShowProgressCheckBoxChecked = _View.ShowProgressCheckBoxChecked;
            preferences.ManualLanguageRibbonButtonChecked = _View.ManualLanguageRibbonButtonChecked;
            preferences.LanguageComboBoxSelected = _View.LanguageComboBoxSelected;
            preferences.DetectedLanguageRibbonButtonChecked = _View.DetectedLanguageRibbonButtonChecked;
            preferences.StartServerCheckBoxChecked = _View.StartServerCheckBoxChecked;
            preferences.UseGraphicsCheckBoxChecked = _View.UseGraphicsCheckBoxChecked;
            preferences.ClassKitLicenseCheckBoxChecked = _View.ClassKitLicenseCheckBoxChecked;
            preferences.HostTextBox = _View.HostTextBox;
            preferences.PortTextBox = _View.PortTextBox;
            // Credentials are copied only when the view reports an edit. Bind and the start-server
            // handler can show blank boxes, so copying them unconditionally would overwrite the
            // stored username and password with empty strings.
            bool credentialsChanged = _View.UsernameUpdated || _View.PasswordUpdated;
            if (credentialsChanged) {
                preferences.UsernameTextBox = _View.UsernameTextBox;
                preferences.PasswordTextBox = _View.PasswordTextBox;
            }
            // The same flag is passed on, so UpdatePreferences learns whether the credential
            // fields above were replaced.
            preferences.UpdatePreferences(credentialsChanged);
        }
        /// <summary>
        /// Changes only the view; the command's StartServerCheckBoxChecked changes only on OK.
        /// Unchecking restores the credentials the command holds, not any text the user typed
        /// before checking.
        /// </summary>
        public void OnStartServerCheckBoxCheckChanged() {
            OpenPreferences preferences = _Command as OpenPreferences;
            bool startServer = _View.StartServerCheckBoxChecked;
            _View.UsernameTextBox = startServer ? string.Empty : preferences.UsernameTextBox;
            _View.PasswordTextBox = startServer ? string.Empty : preferences.PasswordTextBox;
            _View.UseGraphicsCheckBoxEnabled = startServer;
            _View.ClassKitLicenseCheckBoxEnabled = startServer;
            _View.HostTextBoxEnabled = !startServer;
            _View.PortTextboxEnabled = !startServer;
            _View.UsernameTextBoxEnabled = !startServer;
            _View.PasswordTextBoxEnabled = !startServer;
        }
        /// <summary>
        /// Pushes the toggle into the command and lets UpdateDetectedLanguageSetting decide the
        /// combo box's selection and enabled state, then mirrors both to the view.
        /// </summary>
        public void OnDetectedLanguageCheckBoxCheckChanged() {
            OpenPreferences preferences = _Command as OpenPreferences;
            preferences.DetectedLanguageRibbonButtonChecked = _View.DetectedLanguageRibbonButtonChecked;
            preferences.UpdateDetectedLanguageSetting();
            _View.LanguageComboBoxSelected = preferences.LanguageComboBoxSelected;
            _View.LanguageComboBoxEnabled = preferences.LanguageComboBoxEnabled;
        }
        /// <summary>
        /// Same round trip as the detected-language handler, but through
        /// UpdateManualLanguageSetting; the view's combo box state is always read back from the
        /// command afterwards.
        /// </summary>
        public void OnManualLanguageCheckBoxCheckChanged() {
            OpenPreferences preferences = _Command as OpenPreferences;
            preferences.ManualLanguageRibbonButtonChecked = _View.ManualLanguageRibbonButtonChecked;
            preferences.UpdateManualLanguageSetting();
            _View.LanguageComboBoxSelected = preferences.LanguageComboBoxSelected;
            _View.LanguageComboBoxEnabled = preferences.LanguageComboBoxEnabled;
        }
        /// <summary>
        /// Pushes the export toggle to the command and copies back the enabled state of the scaling
        /// track bar and its three labels, as decided by UpdateExportRibbonSetting.
        /// </summary>
        public void OnExportRibbonButtonCheckChanged() {
            OpenPreferences preferences = _Command as OpenPreferences;
            preferences.ExportRibbonButtonChecked = _View.ExportRibbonButtonChecked;
            preferences.UpdateExportRibbonSetting();
            _View.ScalingTrackBarEnabled = preferences.ScalingTrackBarEnabled;
            _View.GraphicsScaleLabelEnabled = preferences.GraphicsScaleLabelEnabled;
            _View.SmallLabelEnabled = preferences.SmallLabelEnabled;
            _View.LargeLabelEnabled = preferences.LargeLabelEnabled;
        }
        /// <summary>
        /// Mirrors the export handler, so either graphics option can change whether the scaling
        /// controls are usable. SnapshotRibbonButtonChecked reaches the command only through this
        /// handler, since OnOkButtonClick does not copy it.
        /// </summary>
        public void OnSnapshotRibbonButtonCheckChanged() {
            OpenPreferences preferences = _Command as OpenPreferences;
            preferences.SnapshotRibbonButtonChecked = _View.SnapshotRibbonButtonChecked;
            preferences.UpdateSnapshotRibbonSetting();
            _View.ScalingTrackBarEnabled = preferences.ScalingTrackBarEnabled;
            _View.GraphicsScaleLabelEnabled = preferences.GraphicsScaleLabelEnabled;
            _View.SmallLabelEnabled = preferences.SmallLabelEnabled;
            _View.LargeLabelEnabled = preferences.LargeLabelEnabled;
        }
    }
}
#pragma warning restore 1591
