using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.TestIntegration;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// Required by the RENNETOR's Bidirectional interface for Revit
    /// Implements various methods for what to do when the user
    /// selects a new model to be sychronized
    /// </summary>
    public class OpenModelRequest : BidirectionalExternalRequest
    {
        #region Constructors

        /// <summary>
        /// Constructor implementation
        /// </summary>
        /// <param name="model"></param>
        /// <param name="backgroundBidirectionalHandler"></param>
        /// <returns></returns>
        public OpenModelRequest(string model, BackgroundBidirectionalHandler backgroundBidirectionalHandler) : base(RequestedOperation.OpenModel, backgroundBidirectionalHandler)
        {
            Model = model;
            BackgroundBidirectionalHandler = backgroundBidirectionalHandler;
        }
        #endregion

        /// <summary>
        /// Model selected by the user to be mounted remotely in RENNETOR
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// Implement root class BidirectionalHandler - not used
        /// </summary>
        public BackgroundBidirectionalHandler BackgroundBidirectionalHandler { get; set; }


        /// <summary>
        /// Action to take when user selects a model to be syncronized
        /// 
        /// </summary>
        public override void Execute(UIApplication uiapp)
        {
            // Result is 1 on every path, whether or not a model was opened.
            Result = 1;
            if (BidirectionalHandler.TestAutomation == null)
            {
                // Test automation is created once and reused, and test mode is switched on for
                // every open request.
                BidirectionalHandler.TestAutomation = new TestAutomation(uiapp, Logger);
            }
            BidirectionalHandler.TestAutomation.TestMode = true;
            // Opens the model from its file path when one is given
            if (!string.IsNullOrWhiteSpace(Model))
            {
                // Opening failures are not caught here; they propagate to the caller.
                uiapp.OpenAndActivateDocument(Model);
                Result = 1;
            }
        }
    }
}
