/*
 * Posts Revit's Exit command from the UI thread when posting is allowed; otherwise nothing
 * happens. Result is never set, so quit reads only the error fields.
 */
using Autodesk.Revit.UI;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// Exits the Revit application
    /// </summary>
    public class ExitRevitRequest : BidirectionalExternalRequest
    {
        public ExitRevitRequest(BackgroundBidirectionalHandler backgroundBidirectionalHandler)
            : base(RequestedOperation.ExitRevit, backgroundBidirectionalHandler)
        {
        }

        public override void Execute(UIApplication uiapp)
        {
            RevitCommandId id = RevitCommandId.LookupPostableCommandId(PostableCommand.ExitRevit);
            if (uiapp.CanPostCommand(id))
            {
               uiapp.PostCommand(id);
            }
        }
    }
}
