/*
 * Gathers fixed lowercase view id strings in one place. Some ids differ from their constant names,
 * so code has to compare against the values, not the names.
 */
namespace MineLia
{
    /// <summary>
    /// Provides constant values for all views that can be shown in the RENNETOR Desktop.
    /// The values represent default view ids.
    /// </summary>
    public class Views
    {
        public const string MainCoreToolbar = "maincoretoolbar";
        /// <summary>
        /// The id is modeltree, which is not derived from the constant's name.
        /// </summary>
        public const string ModelBuilder = "modeltree";
        public const string Settings = "settings";
        public const string Properties = "properties";
        public const string FullWindow = "fullwindow";
        public const string ReportPreview = "reportpreview";
        public const string MaterialPicker = "material_picker";
        public const string Add_Physics = "add_physics";
        public const string Add_Study = "add_study";
        public const string Message = "message";
        public const string ResultsTable = "results_table";
        public const string Log = "log";
        public const string ExternalProcess = "external_process";
        /// <summary>
        /// Graphics maps to the id canvasview.
        /// </summary>
        public const string Graphics = "canvasview";
        public const string Progress = "progress";
        public const string HelpView = "helpview";
        public const string BuilderArea = "builder_area";
        /// <summary>
        /// Holds only the text window; its name marks it as a prefix rather than a whole view id.
        /// </summary>
        public const string PlotWindowPrefix = "window";
        public const string FormEditor = "application_editor_view_form";
        public const string MethodEditor = "application_editor_view_method";
    }
}
