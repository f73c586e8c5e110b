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
    [PartMetadata("RennetorVersion", "5.2")]
    [PartMetadata("Bridge", "5.2")]
    public class Bridge52 : BridgeOperations
    {
        /// <summary>
        /// We don't need to expose these - they are called from method in this class ONLY
        /// and will not ever be called directly from MO's or M
        /// </summary>
        private readonly bool ExposeMetaData = false;
        /// <summary>
        /// Shared endpoint name; the ".52" suffix on the base address below gives this bridge its
        /// own pipe.
        /// </summary>
        private readonly string EndPoint = "llacad";
        private readonly string BaseAddress = @"net.pipe://pipe/com.rennetor.bidirectional.llacad.52";

        /// <summary>
        /// Constructor - for our MEF composable implementation 
        /// </summary>
        [ImportingConstructor]
        public Bridge52(ITransactionManager transactionManager, IStateManager stateManager)
        {
            _OperationsLog.AddToLog("Bridge Ops initializing");
            _TransactionManager = transactionManager;
            _StateManager = stateManager;
            // Order matters: _StateManager must be assigned before StartBridge, whose
            // RegisterEvents subscribes to the program-close event.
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
            // Set only after the service starts, so a failed start leaves the flag false and a
            // later call can retry without registering events twice.
            _IsRennetorBridgeOpen = true;
            _OperationsLog.AddToLog(String.Format("bridge started at address: {0} endpoint: {1}", BaseAddress, EndPoint));
            RegisterEvents();
        }
    }
}
