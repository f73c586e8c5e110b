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
	[PartMetadata("Bridge", "5.0")]
	[PartMetadata("RennetorVersion", "5.0")]
	public class Bridge50 : BridgeOperations
	{	
		/// <summary>
		/// We don't need to expose these - they are called from method in this class ONLY
		/// and will not ever be called directly from MO's or M
		/// </summary>
		private readonly bool ExposeMetaData = false;
		/// <summary>
		/// The endpoint name is the same in every bridge; only the base address carries the
		/// version.
		/// </summary>
		private readonly string EndPoint = "llacad";
		private readonly string BaseAddress = @"net.pipe://pipe/com.rennetor.bidirectional.llacad.50"; 
		
		/// <summary>
		/// Constructor - for our MEF composable implementation 
		/// </summary>
		[ImportingConstructor]
		public Bridge50(ITransactionManager transactionManager, IStateManager stateManager)
		{
			_OperationsLog.AddToLog("Bridge Ops initializing");
			_TransactionManager = transactionManager;
			_StateManager = stateManager;
			// Dependencies must be assigned before StartBridge, because RegisterEvents subscribes
			// through _StateManager.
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
			// The flag is set only after the service starts, so if StartBidirectionalService
			// throws, a later call retries.
			_IsRennetorBridgeOpen = true;
			_OperationsLog.AddToLog(String.Format("bridge started at address: {0} endpoint: {1}", BaseAddress, EndPoint));
			RegisterEvents();
		}

	}

}
