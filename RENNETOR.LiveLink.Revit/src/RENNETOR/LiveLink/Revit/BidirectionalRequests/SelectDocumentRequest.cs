using System;
using UIApplication = Autodesk.Revit.UI.UIApplication;
using RENNETOR.LiveLink.Revit.Interfaces;
using System.Linq;
using Autodesk.Revit.DB;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// This class is used by the RENNETOR Bidirectional interface
    /// Which revit document is sent out to be synchronized 
    /// Various conditions..
    /// RENNETOR also sends along a file specific ID, if this is different from the one internal to Revit
    /// then the user has made a mistake. There is no way to change files while a model is mounted in RENNETOR (RENNETOR 5.6)
    /// </summary>
    public class SelectDocumentRequest : BidirectionalExternalRequest
    {
        /// <summary>
        /// _Document[0] holds the document path or title and _Document[1] the configuration name.
        /// </summary>
        private readonly int _ArrayLength;
        private readonly string[] _Document;

        /// <summary>
        /// Constructor - sets up the various variables and sets the enumerated value for LiveLinkFileInterfaceOperation.SetActiveDocument
        /// </summary>
        /// <param name="arrayLength">Length of the string document array</param>
        /// <param name="document">Array containing the document identifier and the configuration name</param>
        /// <param name="bidirectionalBaseHandler">root class is BidirectionalHandler</param>
        public SelectDocumentRequest(int arrayLength, string[] document, BackgroundBidirectionalHandler bidirectionalBaseHandler)
            : base(RequestedOperation.SetActiveDocument, bidirectionalBaseHandler)
        {
            _Document = document;
            _ArrayLength = arrayLength;
        }

        /// <summary>
        /// Selects the document - either asks Revit to open the document or sets the active configuration, which causes the model download
        /// This is what makes RENNETOR jump to life
        /// RENNETOR also sends along a file specific ID, if this is different from the one internal to Revit
        /// then the user has made a mistake. There is no way to change files while a model is mounted in RENNETOR (RENNETOR 5.6)
        /// </summary>
        /// <param name="uiapp">Revit UI Application</param>
        /// <returns></returns>
        public int SelectDocument(UIApplication uiapp)
        {
            // Cleared so an error from an earlier request is not reported again.
            LastError = string.Empty;           

            if (ActiveDocument != null)
            {
                // Current file = selected file and correct configuration is active
                if (_Document[0] == ActiveDocument || ActiveDocument.Contains(_Document[0]))
                {
                    if (_Document[1] == BidirectionalBaseHandler.GetActiveConfigurationName())
                    {
                        return 1;
                    }

                    // If the configuration cannot be activated, the document is not looked up
                    // again.
                    if (SetActiveConfiguration(_Document[1]))
                    {
                        return 1;
                    }

                    LastError = "The_specified_configuration_can_not_be_found_in_the_Revit_document";
                    return 0;
                }
            }

            // Reached when no document is active or the active one does not match; success needs
            // the match to be the active document.
            bool documentOpen = SetActiveDocument(uiapp);
            if (documentOpen)
            {
                 // The configuration is switched only after the matched document is confirmed
                 // active.
                 if (SetActiveConfiguration(_Document[1]))
                 {
                     return 1;
                 }

                 LastError = "The_specified_configuration_can_not_be_found_in_the_Revit_document";
                 return 0;
            }

            return 0;
        }

        /// <summary>
        /// Returns true only when the first matching open document is the active one; documents
        /// without a path are matched by title.
        /// </summary>
        private bool SetActiveDocument(UIApplication uiApplication)
        {
           var result = false;
            
            try
            {
                var documentPath = _Document[0];
                var foundDocument = false;

                var documentSet = uiApplication.Application.Documents;
                if (documentSet != null && !documentSet.IsEmpty)
                {
                    foreach (Document document in documentSet)
                    {
                        string docPath = "";

                        if (!string.IsNullOrWhiteSpace(document.PathName))
                        {
                            docPath = document.PathName;
                        }
                        else
                        {
                            docPath = document.Title;
                        }
                        // This is a case-insensitive match on the full name or on a substring,
                        // e.g. "office" matches "C:\Projects\Office.rvt".
                        if (string.Equals(documentPath, docPath, StringComparison.CurrentCultureIgnoreCase) || docPath.ToLower().Contains(documentPath.ToLower()))
                        {

                            // A null active UI document throws here, and the catch returns false
                            // without setting LastError.
                            if (uiApplication.ActiveUIDocument.Document.Equals(document))
                            {
                                foundDocument = true;
                                result = true;
                                break;
                            }

                            foundDocument = true;
                            // A match that is open but not active stops the search, so later
                            // matches are not checked.
                            result = false;
                            break;
                        }
                    }

                    if (!result && !foundDocument)
                    {
                        LastError = "The_specified_document_is_not_open_in_Revit";
                    }
                    else if(!result)
                    {
                        if (foundDocument)
                        {
                            LastError = "The_specified_document_is_not_active_in_Revit";
                        }
                    }
                }
                else
                {
                    LastError = "No_document_open_in_Revit";
                    result = false;
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }

            return result;
        }

        public override void Execute(UIApplication uiapp)
        {
            Result = SelectDocument(uiapp);
        }
    }
}
