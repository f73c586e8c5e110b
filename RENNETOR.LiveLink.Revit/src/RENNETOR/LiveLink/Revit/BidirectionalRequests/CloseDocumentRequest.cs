/*
 * Closes Revit's active document on the UI thread and stores 1 or 0 in Result.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.TestIntegration;
using System;
using System.Threading;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    public class CloseDocumentRequest : BidirectionalExternalRequest
    {
        public CloseDocumentRequest(BackgroundBidirectionalHandler backgroundBidirectionalHandler)
            : base(RequestedOperation.CloseDocument, backgroundBidirectionalHandler)
        {
        }

        /// <summary>
        /// Closes the active document. When it is the only open document, a modified document is closed
        /// after activating a dummy project, and the close command is posted. Otherwise another open
        /// document is activated before closing the active one.
        /// </summary>
        /// <param name="application">Host Plugin Application.</param>
        public override void Execute(UIApplication application)
        {
            bool result = false;
            // Result starts at 0. With no active document it is set to 1 and the method returns
            // early; the finally block still runs and clears test mode.
            Result = 0;
            try
            {
                if (application.ActiveUIDocument == null)
                {
                    Result = 1;
                    return;
                }

                Document currentDocument = application.ActiveUIDocument.Document;

                // When this is the only open document and it is modified, a dummy project is
                // opened first so the document is no longer the active one. After a one second
                // wait the document is closed without saving.
                if (application.Application.Documents.Size == 1)
                {
                    if (currentDocument.IsModified == true)
                    {
                        ActivateDummyProject(application);
                        Thread.Sleep(1000);

                        result = currentDocument.Close(false);
                    }

                    // The Close command is posted whenever posting is allowed, also for an
                    // unmodified document; a posted command runs only after this external event
                    // returns.
                    RevitCommandId id = RevitCommandId.LookupPostableCommandId(PostableCommand.Close);
                    if (application.CanPostCommand(id))
                    {
                        application.PostCommand(id);
                    }
                }
                else
                {
                    // The first open document with a different path is activated, because Close
                    // cannot be used on the document active in the UI.
                    foreach (var item in application.Application.Documents)
                    {
                        var doc = item as Document;
                        if (doc != null && !doc.PathName.Equals(currentDocument.PathName))
                        {
                            application.OpenAndActivateDocument(doc.PathName);
                            break;
                        }
                    }
                    result = currentDocument.Close(false);
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
            finally
            {
                if (BidirectionalHandler.TestAutomation != null)
                {
                    BidirectionalHandler.TestAutomation.TestMode = false;
                }
            }
            // result stays false for an unmodified single document, so that path reports 0 even
            // though the Close command was posted.
            Result = (!result) ? 0 : 1;
        }

        /// <summary>
        /// Creates the shared TestAutomation on first use, extracts its dummy file and opens that
        /// file as the active document.
        /// </summary>
        public void ActivateDummyProject(UIApplication uiApplication)
        {
            if (BidirectionalHandler.TestAutomation == null)
            {
                BidirectionalHandler.TestAutomation = new TestAutomation(uiApplication, Logger);
            }
            string dummyFilePath = BidirectionalHandler.TestAutomation.ExtractDummyTestFile();

            uiApplication.OpenAndActivateDocument(dummyFilePath);
        }
    }
}
