using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using mgdeventapi;

namespace garlalia.ManagedRenderEvents
{
    /// <summary>
    /// The renderer's plot events. Their data (the renderer's plot event classes) and the host's
    /// plot data sets are in no source here, so a plot event is accepted and gives no render
    /// command.
    /// </summary>
    public class PlotEvents
    {
        public static void HandlePlotEvents(ManagedCommandsWrapper managedCommandsWrapper, MgdRendererEvent mgdRendererEvent, string eventTargetTag)
        {
        }
    }
}
