using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// Options when the user wants to save the project 
    /// </summary>
    public class SaveModelRequest : BidirectionalExternalRequest
    {
        /// <summary>
        /// File to save into
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Constructor - sets up the file name as well as sets the enumerated value for LiveLinkFileInterfaceOperation.SaveModel 
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="backgroundBidirectionalHandler">root class is BidirectionalHandler</param>
        /// <returns></returns>
        public SaveModelRequest(string fileName, BackgroundBidirectionalHandler backgroundBidirectionalHandler)
            : base(RequestedOperation.SaveModel, backgroundBidirectionalHandler)
        {
            BackgroundBidirectionalHandler = backgroundBidirectionalHandler;
            FileName = fileName;
        }

        /// <summary>
        /// Implement root class BidirectionalHandler - not used
        /// </summary>
        public BackgroundBidirectionalHandler BackgroundBidirectionalHandler { get; set; }

        /// <summary>
        /// Execute save model request. Saves the model to its default location if no file name is provided,
        /// otherwise it will save the model to the specified file name.
        /// </summary>
        public override void Execute(UIApplication uiapp)
        {
            // Result stays 0 when there is no active document; a plain Save or a SaveAs sets 1.
            Result = 0;
            if (uiapp.ActiveUIDocument != null)
            {
                if (string.IsNullOrWhiteSpace(FileName))
                {
                    uiapp.ActiveUIDocument.Document.Save();
                    Result = 1;
                    return;
                }

                uiapp.ActiveUIDocument.Document.SaveAs(FileName);
                Result = 1;
                // The name is cleared after use so a repeated Execute saves in place.
                FileName = string.Empty;
            }
        }
    }
}
