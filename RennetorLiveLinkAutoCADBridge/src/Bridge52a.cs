/*
 * Runs the shared bridge operations behind a service on a named-pipe address specific to bridge
 * 5.2a, started from the MEF importing constructor. StartBridge does nothing while the open flag
 * is set, which prevents a second service or duplicate event subscriptions.
 */
using Rennetor.LiveLink.AutoCAD.Interfaces;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Bridge
{
    [PartMetadata("Bridge", "5.2a")]
    [PartMetadata("RennetorVersion", "5.2a")]
    public class Bridge52a : BridgeOperations
    {
        readonly bool ExposeMetaData = false;
        readonly string EndPoint = "llacad";
        readonly string BaseAddress = @"net.pipe://pipe/com.rennetor.bidirectional.llacad.52a";

        [ImportingConstructor]
        public Bridge52a(ITransactionManager transactionManager, IStateManager stateManager)
            : base(transactionManager, stateManager)
        {
            StartBridge();
        }

        public override void StartBridge()
        {
            if (IsRennetorBridgeOpen)
                return;

            StartBidirectionalService(BaseAddress, EndPoint, ExposeMetaData);
            IsRennetorBridgeOpen = true;
            // Events are hooked after the service starts, and DeregisterEvents undoes this when
            // the external program closes.
            RegisterEvents();
        }
    }
}
