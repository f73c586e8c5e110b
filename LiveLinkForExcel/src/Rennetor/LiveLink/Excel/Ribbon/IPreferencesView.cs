/*
 * Describes the Preferences dialog as properties a controller fills and reads back: the title and
 * group-box captions, a caption plus checked state for each check box, combo-box item arrays with
 * a selected index and enabled flag, a scaling track bar, the form icon and an Initialised flag.
 * Many checked properties share names with IExcelAddinSettings flags, so values can be copied
 * across one to one. IRibbonBuilder, declared alongside, is a command that exposes control
 * visibility by id and dynamic menu content.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface to be implemented by a PreferencesView class.
    /// The PreferencesView has labels and controls which need to be passed to the 
    /// PreferencesController and other classes from outside it.
    /// </summary>
    public interface IPreferencesView
    {
        string Title { get; set; }

        /// <summary>
        /// These strings are the group-box captions only, not the boxes themselves.
        /// </summary>
        string GraphicsGroupBox { get; set; }
        string ParametersGroupBox { get; set; }
        string DataFormattingGroupBox { get; set; }
        string ServerGroupBox { get; set; }
        string ProgressBarGroupBox { get; set; }
        string LanguageGroupBox { get; set; }

        /// <summary>
        /// Each check box is a caption/state pair; the state matches the IExcelAddinSettings flag
        /// of the same name.
        /// </summary>
        string FormatHeadersCheckBoxText { get; set; }
        bool FormatHeadersCheckBoxChecked { get; set; }

        string FrameRegionsCheckBoxText { get; set; }
        bool FrameRegionsCheckBoxChecked { get; set; }

        string AutoWidthCheckBoxText { get; set; }
        bool AutoWidthCheckBoxChecked { get; set; }

        string SplitCheckBoxText { get; set; }
        bool SplitCheckBoxChecked { get; set; }

        /// <summary>
        /// Unlike its neighbours the state comes before the text, and the matching settings flag is
        /// named AutoUpdate.
        /// </summary>
        bool AutomaticParameterUpdateCheckBoxChecked { get; set; }
        string AutomaticParameterUpdateCheckBoxText { get; set; }

        string ThumbnailCheckBoxText { get; set; }
        bool ThumbnailCheckBoxChecked { get; set; }

        string GeometryDetailLabel { get; set; }
        /// <summary>
        /// DetailComboBox holds the item labels and DetailComboBoxSelected is an index into that
        /// array.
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

        /// <summary>
        /// Same pattern as the detail combo box: item labels, the selected index into them, and an
        /// enabled flag.
        /// </summary>
        string[] LanguageComboBox { get; set; }
        int LanguageComboBoxSelected { get; set; }
        bool LanguageComboBoxEnabled { get; set; }

        string ShowProgressCheckBoxText { get; set; }
        bool ShowProgressCheckBoxChecked { get; set; }

        string UseGraphicsCheckBoxText { get; set; }
        bool UseGraphicsCheckBoxChecked { get; set; }

        string ClassKitLicenseCheckBoxText { get; set; }
        bool ClassKitLicenseCheckBoxChecked { get; set; }

        string OkButton { get; set; }

        string CancelButtonText { get; set; }

        Icon FormIcon { get; set; }
        /// <summary>
        /// The track bar position is a plain int, enabled separately from the scale label.
        /// </summary>
        int ScalingTrackBar { get; set; }
        bool ScalingTrackBarEnabled { get; set; }
        bool Initialised { get; set; }
    }

    /// <summary>
    /// Interface for RibbonBuilder class. Contains the required information
    /// for constructing the ribbon content and a variable for indicated the visible status 
    /// of the ribbon content.
    /// </summary>
    public interface IRibbonBuilder : Core.Interfaces.ICommand
    {
        /// <summary>
        /// Maps control ids to visibility, keyed the same way as
        /// IRibbonControlStateBuilder.ControlVisibleState.
        /// </summary>
        IDictionary<string, bool> ControlVisibleState { get; }
        DynamicMenuContent DynamicMenuContent { get; }
    }
}
