/*
 * Declares the add-in's user-adjustable preferences as read-write properties: mostly on/off flags
 * for ribbon buttons, export targets, formatting and graphics, plus two integer levels and a
 * manually chosen culture.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// The settings and default settings used by this add-in. The
    /// user will be able to over-write the settings via the Preferences dialog.
    /// </summary>
    public interface IExcelAddinSettings
    {
        bool AutoUpdateModel { get; set; }
        bool SolverSettings { get; set; }
        bool ExportToEquationDisplay { get; set; }
        bool ExportToSnapshotParse { get; set; }
        bool ExportToAppearance { get; set; }
        bool ExportRibbonButton { get; set; }
        bool SnapshotRibbonButton { get; set; }
        bool DetectedLanguageRibbonButton { get; set; }
        bool ManualLanguageRibbonButton { get; set; }
        System.Globalization.CultureInfo ManualLanguage { get; set; }
        bool ShowProgress { get; set; }
        bool UseGraphics { get; set; }
        bool ClassKitLicense { get; set; }

        bool FormatHeaders { get; set; }
        bool FrameRegions { get; set; }
        bool AutoWidth { get; set; }
        bool SplitData { get; set; }
        bool ImportThumbnail { get; set; }
        bool AutoUpdate { get; set; }

        /// <summary>
        /// The interface sets no range for these integers, so implementations must bound them.
        /// </summary>
        int GeometryDetail { get; set; }
        int GraphicsSize { get; set; }

        /// <summary>
        /// These three flags share their names with enabled-state properties of IPreferencesView,
        /// so they store control availability rather than feature choices.
        /// </summary>
        bool GraphicsScaleLabelEnabled { get; set; }
        bool DetailComboBoxEnabled { get; set; }
        bool LanguageComboBoxEnabled { get; set; }
    }
}
