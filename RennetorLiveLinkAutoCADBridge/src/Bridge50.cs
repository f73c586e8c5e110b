using System.ComponentModel.Composition;
using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Bridge
{
    /// <summary>
    /// MEF attaches both keys to this part as metadata, so an importer can select this bridge by
    /// its "5.0" bridge and version values.
    /// </summary>
    [PartMetadata("Bridge", "5.0")]
    [PartMetadata("RennetorVersion", "5.0")]
    public class Bridge50 : BridgeOperations
    {
        private readonly bool ExposeMetaData;
        private readonly string EndPoint = "llacad";
        private readonly string BaseAddress = "net.pipe://pipe/com.rennetor.bidirectional.llacad.50";

        /// <summary>
        /// MEF builds the part through this constructor, passing in both managers, so the bridge
        /// starts as soon as the part is composed.
        /// </summary>
        [ImportingConstructor]
        public Bridge50(ITransactionManager transactionManager, IStateManager stateManager)
            : base(transactionManager, stateManager)
        {
            StartBridge();
        }
        
        public override void StartBridge()
        {
            // The flag turns later calls after the constructor into no-ops, so the pipe service is
            // started only once.
            if (IsRennetorBridgeOpen)
            {
                return;
            }

            // The named-pipe base address and endpoint name are passed together to the base class.
            StartBidirectionalService(BaseAddress, EndPoint, ExposeMetaData);
            IsRennetorBridgeOpen = true;
            RegisterEvents();
        }
    }
}
