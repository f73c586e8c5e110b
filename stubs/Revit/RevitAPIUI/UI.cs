// Stand-in for the CAD host API (the types the Revit add-in names). Members are in the other files.

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB;
    public partial class UIApplication { }
    public partial class UIControlledApplication { }
    public partial class UIDocument { }
    public enum Result { Succeeded, Failed, Cancelled }
    public partial class ExternalCommandData { }
    public partial interface IExternalCommand { }
    public partial interface IExternalApplication { }
    public partial interface IExternalCommandAvailability { }
    public partial class ExternalEvent { }
    public enum ExternalEventRequest { Accepted, Denied, Pending, TimedOut }
    public partial interface IExternalEventHandler { }
    public partial interface IDockablePaneProvider { }
    public partial class DockablePaneId { }
    public partial class DockablePaneProviderData { }
    public partial class DockablePane { }
    public enum DockPosition { Floating, Left, Right, Top, Bottom, Tabbed }
    public partial class DockablePaneState { }
    public partial class PushButtonData { }
    public partial class RibbonPanel { }
    public partial class PreviewControl { }
    public partial class TaskDialog { }
    public partial class AddInId { }
}

namespace Autodesk.Revit.UI.Events
{
    using Autodesk.Revit.DB;
    public partial class IdlingEventArgs { }
    public partial class ViewActivatedEventArgs { }
    public partial class DialogBoxShowingEventArgs { }
}
