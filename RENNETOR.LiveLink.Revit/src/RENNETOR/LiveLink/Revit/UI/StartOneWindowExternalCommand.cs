using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

namespace RENNETOR.LiveLink.Revit.UI
{
    #region Start One Window External Command
    /// <summary>The implementation of the ExternalCommand that is specific to starting the one window.</summary>
    [Autodesk.Revit.Attributes.TransactionAttribute(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.RegenerationAttribute(RegenerationOption.Manual)]
    internal class StartOneWindowExternalCommand : CommandBase
    {
        /// <summary>Requests the start of the one window if it is not started yet.</summary>
        /// <returns>Execution success value.</returns>
        public override CommandResult CommandOnExecute()
        {
            // Only raises a request flag; the window is started elsewhere. The command reports
            // success even when the window is already running.
            if (!RibbonHandler.OneWindowIsStarted)
            {
                RibbonHandler.StartOneWindow = true;
            }
            return CommandResult.Succeeded;
        }
    }
    #endregion
}
