/*
 * Mediator between the preferences view and the OpenPreferences command, which holds the
 * preference values and their labels. Binding at construction copies every label, state and
 * enabled flag from the command into the view. On OK, the user's checked and selected values are
 * copied back and the command is told to update the preferences. Each check-changed handler pushes
 * one toggle into the command and lets the command recompute the dependent state. It then pulls
 * the affected enabled flags and selections back into the view. The command, not the view,
 * therefore decides which controls are enabled.
 */
using System;

namespace Rennetor.LiveLink.Excel.Ribbon {
    public class PreferencesController:IPreferencesController, IFormController {
        private readonly IPreferencesView _View;
        /// <summary>
        /// Typed as ICommand, but every method casts it to OpenPreferences. For any other ICommand
        /// the as cast yields null, and the first member access then throws NullReferenceException.
        /// </summary>
        private readonly Core.Interfaces.ICommand _Command;

        /// <exception cref="ArgumentNullException"><paramref name="view"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="command"/> is null.</exception>
        public PreferencesController(IPreferencesView view, Core.Interfaces.ICommand command) {
            if (view == null)
                throw new ArgumentNullException("preferencesview");
            if (command == null)
                throw new ArgumentNullException("command");
            _View = view;
            _Command = command;
            // Bind runs inside the constructor, so the view is filled before the constructor
            // returns, and the command must already hold its values at this point.
            Bind();
        }

        /// <summary>
        /// Copies from the command to the view only; nothing in the view is read here.
        /// </summary>
        public void Bind() {
            var command = _Command as OpenPreferences;
            _View.AutoWidthCheckBoxText = command.AutoWidthCheckBoxText;
            _View.AutoWidthCheckBoxChecked = command.AutoWidthCheckBoxChecked;
            _View.DataFormattingGroupBox = command.DataFormattingGroupBox;
            _View.FormatHeadersCheckBoxChecked = command.FormatHeadersCheckBoxChecked;
            _View.FormatHeadersCheckBoxText = command.FormatHeadersCheckBoxText;
            _View.FrameRegionsCheckBoxChecked = command.FrameRegionsCheckBoxChecked;
            _View.FrameRegionsCheckBoxText = command.FrameRegionsCheckBoxText;
            _View.ParametersGroupBox = command.ParametersGroupBox;
            _View.SplitCheckBoxChecked = command.SplitCheckBoxChecked;
            _View.SplitCheckBoxText = command.SplitCheckBoxText;
            _View.AutomaticParameterUpdateCheckBoxChecked = command.AutomaticParameterUpdateCheckBoxChecked;
            _View.AutomaticParameterUpdateCheckBoxText = command.AutomaticParameterUpdateCheckBoxText;
            _View.DetailComboBox = command.DetailComboBox;
            _View.DetailComboBoxEnabled = command.DetailComboBoxEnabled;
            _View.DetailComboBoxSelected = command.DetailComboBoxSelected;
            _View.ExportRibbonButtonChecked = command.ExportRibbonButtonChecked;
            _View.ExportRibbonButtonText = command.ExportRibbonButtonText;
            _View.GeometryDetailLabel = command.GeometryDetailLabel;
            _View.GraphicsGroupBox = command.GraphicsGroupBox;
            _View.GraphicsScaleLabel = command.GraphicsScaleLabel;
            _View.GraphicsScaleLabelEnabled = command.GraphicsScaleLabelEnabled;
            _View.InsertGraphicsLabel = command.InsertGraphicsLabel;
            _View.SnapshotRibbonButtonChecked = command.SnapshotRibbonButtonChecked;
            _View.SnapshotRibbonButtonText = command.SnapshotRibbonButtonText;
            _View.ThumbnailCheckBoxChecked = command.ThumbnailCheckBoxChecked;
            _View.ThumbnailCheckBoxText = command.ThumbnailCheckBoxText;
            _View.LargeLabel = command.LargeLabel;
            _View.LargeLabelEnabled = command.LargeLabelEnabled;
            _View.SmallLabel = command.SmallLabel;
            _View.SmallLabelEnabled = command.SmallLabelEnabled;
            _View.ScalingTrackBar = command.ScalingTrackBar;
            _View.ScalingTrackBarEnabled = command.ScalingTrackBarEnabled;
            _View.ProgressBarGroupBox = command.ProgressBarGroupBox;
            _View.ShowProgressCheckBoxChecked = command.ShowProgressCheckBoxChecked;
            _View.ShowProgressCheckBoxText = command.ShowProgressCheckBoxText;
            _View.DetectedLanguageRibbonButtonChecked = command.DetectedLanguageRibbonButtonChecked;
            _View.DetectedLanguageRibbonButtonText = command.DetectedLanguageRibbonButtonText;
            _View.LanguageComboBox = command.LanguageComboBox;
            // At bind time the language combo box is enabled exactly when manual language
            // selection is checked.
            _View.LanguageComboBoxEnabled = command.ManualLanguageRibbonButtonChecked;
            _View.LanguageComboBoxSelected = command.LanguageComboBoxSelected;
            _View.LanguageGroupBox = command.LanguageGroupBox;
            _View.ManualLanguageRibbonButtonChecked = command.ManualLanguageRibbonButtonChecked;
            _View.ManualLanguageRibbonButtonText = command.ManualLanguageRibbonButtonText;
            _View.ClassKitLicenseCheckBoxText = command.ClassKitLicenseCheckBoxText;
            _View.ServerGroupBox = command.ServerGroupBox;
            _View.UseGraphicsCheckBoxText = command.UseGraphicsCheckBoxText;
            _View.UseGraphicsCheckBoxChecked = command.UseGraphicsCheckBoxChecked;
            _View.ClassKitLicenseCheckBoxChecked = command.ClassKitLicenseCheckBoxChecked;
            _View.CancelButtonText = command.CancelButtonText;
            _View.FormIcon = command.FormIcon;
            _View.OkButton = command.OkButton;
            _View.Title = command.Title;
            // Initialised is assigned last, after every other property has been set on the view.
            _View.Initialised = command.Initialised;
        }

        /// <summary>
        /// Copies back only the user-editable states and selections, while texts, labels and
        /// enabled flags stay as the command set them. SnapshotRibbonButtonChecked is not part of
        /// this copy; it reaches the command only through its own check-changed handler.
        /// </summary>
        public void OnOkButtonClick() {
            var command = _Command as OpenPreferences;
            command.FormatHeadersCheckBoxChecked = _View.FormatHeadersCheckBoxChecked;
            command.FrameRegionsCheckBoxChecked = _View.FrameRegionsCheckBoxChecked;
            command.AutoWidthCheckBoxChecked = _View.AutoWidthCheckBoxChecked;
            command.SplitCheckBoxChecked = _View.SplitCheckBoxChecked;
            command.AutomaticParameterUpdateCheckBoxChecked = _View.AutomaticParameterUpdateCheckBoxChecked;
            command.ThumbnailCheckBoxChecked = _View.ThumbnailCheckBoxChecked;
            command.ScalingTrackBar = _View.ScalingTrackBar;
            command.DetailComboBoxSelected = _View.DetailComboBoxSelected;
            command.ExportRibbonButtonChecked = _View.ExportRibbonButtonChecked;
            command.ShowProgressCheckBoxChecked = _View.ShowProgressCheckBoxChecked;
            command.ManualLanguageRibbonButtonChecked = _View.ManualLanguageRibbonButtonChecked;
            command.LanguageComboBoxSelected = _View.LanguageComboBoxSelected;
            command.DetectedLanguageRibbonButtonChecked = _View.DetectedLanguageRibbonButtonChecked;
            command.UseGraphicsCheckBoxChecked = _View.UseGraphicsCheckBoxChecked;
            command.ClassKitLicenseCheckBoxChecked = _View.ClassKitLicenseCheckBoxChecked;
            // Called only after all values have been copied, so the command updates from one
            // complete set.
            command.UpdatePreferences(false);
        }

        /// <summary>
        /// This handler and the manual-language handler are mirror images: the command recalculates
        /// the selected language and whether the combo box is enabled, and both results are written
        /// back to the view.
        /// </summary>
        public void OnDetectedLanguageCheckBoxCheckChanged() {
            var command = _Command as OpenPreferences;
            command.DetectedLanguageRibbonButtonChecked = _View.DetectedLanguageRibbonButtonChecked;
            command.UpdateDetectedLanguageSetting();
            _View.LanguageComboBoxSelected = command.LanguageComboBoxSelected;
            _View.LanguageComboBoxEnabled = command.LanguageComboBoxEnabled;
        }
        
        public void OnManualLanguageCheckBoxCheckChanged() {
            var command = _Command as OpenPreferences;
            command.ManualLanguageRibbonButtonChecked = _View.ManualLanguageRibbonButtonChecked;
            command.UpdateManualLanguageSetting();
            _View.LanguageComboBoxSelected = command.LanguageComboBoxSelected;
            _View.LanguageComboBoxEnabled = command.LanguageComboBoxEnabled;
        }

        /// <summary>
        /// The export and snapshot toggles drive the same four controls, the scaling track bar and
        /// its three labels, which are enabled or disabled as the command decides after its update.
        /// </summary>
        public void OnExportRibbonButtonCheckChanged() {
            var command = _Command as OpenPreferences;
            command.ExportRibbonButtonChecked = _View.ExportRibbonButtonChecked;
            command.UpdateExportRibbonSetting();
            _View.ScalingTrackBarEnabled = command.ScalingTrackBarEnabled;
            _View.GraphicsScaleLabelEnabled = command.GraphicsScaleLabelEnabled;
            _View.SmallLabelEnabled = command.SmallLabelEnabled;
            _View.LargeLabelEnabled = command.LargeLabelEnabled;
        }
        /// <summary>
        /// Same sequence as the export handler but for the snapshot option; both options share one
        /// set of scaling controls.
        /// </summary>
        public void OnSnapshotRibbonButtonCheckChanged() {
            var command = _Command as OpenPreferences;
            command.SnapshotRibbonButtonChecked = _View.SnapshotRibbonButtonChecked;
            command.UpdateSnapshotRibbonSetting();
            _View.ScalingTrackBarEnabled = command.ScalingTrackBarEnabled;
            _View.GraphicsScaleLabelEnabled = command.GraphicsScaleLabelEnabled;
            _View.SmallLabelEnabled = command.SmallLabelEnabled;
            _View.LargeLabelEnabled = command.LargeLabelEnabled;
        }
    }
}
