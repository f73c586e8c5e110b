using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.Interfaces;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using System;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// Used to execute UI revit operations in the UI Revit thread, as it is mandatory for some operations.
    /// An instance of this class creates the request, all requests run in the same Thread of the IExternalEventHandler
    /// It runs all operations in Revit UI Thread
    /// </summary>
    public class BidirectionalExternalEventHandler : IExternalEventHandler
    {
        /// <summary>
        /// Logger instance set-up for output operation.
        /// </summary>
        private readonly ILogger _Logger;

        public BidirectionalExternalEventHandler(ILogger logger)
        {
            _Logger = logger;
        }

        #region IExternalEventHandler Members

        /// <summary>
        /// Runs on Revit's UI thread when the external event is raised.
        /// </summary>
        public void Execute(UIApplication app)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine("Execute");
                if (AssocHandler.CurrentAssocHandlerId != null)
                {
                    // The change handler is switched off while a request runs. The finally block
                    // switches it back on even when the request throws.
                    AssocHandler.BIMChangeHandler.Enabled = false;
                }

                BidirectionalExternalRequest request = BidirectionalHandler.Request;

                // Requests move from Waiting to Running to Finished. If request.Execute throws,
                // Finished is still set here and the exception is logged.
                if (request != null && request.Status == OperationStatus.Waiting)
                {
                    request.Status = OperationStatus.Running;
                    try
                    {
                        request.Execute(app);
                    }
                    finally
                    {
                        request.Status = OperationStatus.Finished;
                    }
                }
            }
            catch (Exception ex)
            {
                _Logger.LogException(ex);
            }
            finally
            {
                if(AssocHandler.CurrentAssocHandlerId != null)
                {
                    AssocHandler.BIMChangeHandler.Enabled = true;
                }
            }
        }

        public string GetName()
        {
            // Revit uses this string to identify the handler.
            return "BidirectionalExternalEventHandler";
        }

        #endregion
    }
}
