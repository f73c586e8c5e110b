// Stand-in for the CAD host's UI API: round 1 declarations.

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB;
    public class UIApplication { }
    public class UIControlledApplication { }
    public class UIDocument { }
    public enum Result { Succeeded, Failed, Cancelled }
    public class ExternalCommandData { }
    public interface IExternalCommand { }
    public interface IExternalApplication { }
    public interface IExternalCommandAvailability { }
    public class ExternalEvent { }
    public enum ExternalEventRequest { Accepted, Denied, Pending, TimedOut }
    public interface IExternalEventHandler { }
    public interface IDockablePaneProvider { }
    public class DockablePaneId { }
    public class DockablePaneProviderData { }
    public class DockablePane { }
    public enum DockPosition { Floating, Left, Right, Top, Bottom, Tabbed }
    public class DockablePaneState { }
    public class PushButtonData { }
    public class RibbonPanel { }
    public class PreviewControl { }
    public class TaskDialog { }
    public class AddInId { }
}

namespace Autodesk.Revit.UI.Events
{
    using Autodesk.Revit.DB;
    public class IdlingEventArgs { }
    public class ViewActivatedEventArgs { }
    public class DialogBoxShowingEventArgs { }
}
