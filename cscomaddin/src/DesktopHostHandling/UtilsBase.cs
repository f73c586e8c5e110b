using System.Collections.Generic;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling
{
    /// <summary>
    /// The desktop's views as the CAD host knows them.
    /// </summary>
    public enum RennetorView
    {
        Default,
        CanvasView,
        ConsoleView,
        MessageView,
        ResultsView,
        SettingsView,
        TreeView,
        ProgressView,
        BuilderAreaView,
        ExternalProcessView,
        FullWindowView,
        HelpView,
        MaterialPicker,
        AddPhysicsView,
        AddStudyView,
        Window,
        ReportPreview
    }

    /// <summary>
    /// View lookups the launcher hands to the CAD host (002's Utils).
    /// </summary>
    public abstract class UtilsBase
    {
        public abstract RennetorView GetRennetorView(string viewID);

        public abstract IEnumerable<string> GetViewIds();
    }
}
