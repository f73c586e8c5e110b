/*
 * Runs the shared bridge operations behind a service on a named-pipe address specific to bridge
 * 5.1. The service starts as soon as MEF constructs the part. StartBridge returns early while the
 * open flag is set, so repeated calls start nothing.
 */
using Rennetor.LiveLink.AutoCAD.Interfaces;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Bridge
{
    [PartMetadata("Bridge", "5.1")]
    [PartMetadata("RennetorVersion", "5.2a")]
    public class Bridge51 : BridgeOperations
    {
        readonly bool ExposeMetaData = false;
        readonly string EndPoint = "llacad";
        readonly string BaseAddress = @"net.pipe://pipe/com.rennetor.bidirectional.llacad.51";

        [ImportingConstructor]
        public Bridge51(ITransactionManager transactionManager, IStateManager stateManager)
            : base(transactionManager, stateManager)
        {
            StartBridge();
        }

        public override void StartBridge()
        {
            if (IsRennetorBridgeOpen)
                return;

            StartBidirectionalService(BaseAddress, EndPoint, ExposeMetaData);
            // OnExternalCadProgramClose clears this flag again, which lets a later StartBridge
            // call restart the service.
            IsRennetorBridgeOpen = true;
            RegisterEvents();
        }
    }
}
