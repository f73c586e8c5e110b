using System;
using System.Linq;
using System.ComponentModel.Composition;

using Rennetor.LiveLink.AutoCAD.Common;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using Rennetor.Bidirectional.Base;

namespace Rennetor.LiveLink.AutoCAD.Bridge
{
    /// <summary>
    /// Specific for our first bridge ops implmentation
    /// </summary>
    [PartMetadata("RennetorVersion", "5.1")]
    [PartMetadata("Bridge", "5.1")]
    public class Bridge51 : BridgeOperations
    {
        /// <summary>
        /// We don't need to expose these - they are called from method in this class ONLY
        /// and will not ever be called directly from MO's or M
        /// </summary>
        private readonly bool ExposeMetaData = false;
        /// <summary>
        /// Same endpoint as the other bridges; the version-specific pipe address below is what
        /// keeps each bridge's service apart.
        /// </summary>
        private readonly string EndPoint = "llacad";
        private readonly string BaseAddress = @"net.pipe://pipe/com.rennetor.bidirectional.llacad.51";

        /// <summary>
        /// Constructor - for our MEF composable implementation 
        /// </summary>
        [ImportingConstructor]
        public Bridge51(ITransactionManager transactionManager, IStateManager stateManager)
        {
            _OperationsLog.AddToLog("Bridge Ops initializing");
            _TransactionManager = transactionManager;
            _StateManager = stateManager;
            // StartBridge must run after both fields are set, because RegisterEvents reads
            // _StateManager to subscribe to program close.
            StartBridge();
        }

        /// <summary>
        /// Start the CAD bridge
        /// </summary>
        public override void StartBridge()
        {
            if (_IsRennetorBridgeOpen)
            {
                return;
            }
            StartBidirectionalService(BaseAddress, EndPoint, ExposeMetaData);
            // Set after a successful start, so repeated StartBridge calls on this instance neither
            // restart the host nor register the close handler twice.
            _IsRennetorBridgeOpen = true;
            _OperationsLog.AddToLog(String.Format("bridge started at address: {0} endpoint: {1}", BaseAddress, EndPoint));
            RegisterEvents();
        }
    }
}
