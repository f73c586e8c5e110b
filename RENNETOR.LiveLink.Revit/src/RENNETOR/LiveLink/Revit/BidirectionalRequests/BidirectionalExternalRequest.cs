/*
 * Base for the requests that run on Revit's UI thread on behalf of the background bridge calls. A
 * new instance starts in Requested status with empty error strings. The external event handler
 * runs Execute, and WaitForResult polls the shared static slot until the status is Finished. The
 * protected helpers read and change the selected configuration in AssocHandler and the shared
 * ActiveConfiguration settings.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.Interfaces;
using LiveLinkForRevitUtils.AssocHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// Requests the execution of code under Revit UI thread. If the background thread needs to ask Revit to execute something,
    /// it must create an instance of this class.
    /// </summary>
    public abstract class BidirectionalExternalRequest
    {
        /// <summary>
        /// The empty strings mean SetErrors copies empty values unless Execute sets errors or
        /// warnings.
        /// </summary>
        public BidirectionalExternalRequest(RequestedOperation operation, BackgroundBidirectionalHandler bidirectionalBaseHandler)
        {
            this.errorDialogUtils = bidirectionalBaseHandler.ErrorDialogUtils;
            this.Logger = bidirectionalBaseHandler.Logger;
            BidirectionalBaseHandler = bidirectionalBaseHandler;
            LastError = string.Empty;
            LastWarnings = string.Empty;
            LastErrorDetails = string.Empty;
            this.Operation = operation;
            Status = OperationStatus.Requested;
        }

        public RequestedOperation Operation { get; set; }

        public OperationStatus Status { get; set; }

        /// <summary>
        /// Operation result
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// Operation error
        /// </summary>
        public string LastError { get; set; }

        /// <summary>
        /// Operation warnings
        /// </summary>
        public string LastWarnings { get; set; }

        /// <summary>
        /// Error Details
        /// </summary>
        public string LastErrorDetails { get; set; }

        /// <summary>
        /// Runs on Revit's UI thread. The event handler sets Status to Running before the call and
        /// Finished after it, even when it throws, so implementations only need to store Result.
        /// </summary>
        public abstract void Execute(UIApplication uiapp);

        public IDialogUtils errorDialogUtils { get; set; }

        public BackgroundBidirectionalHandler BidirectionalBaseHandler
        {
            get;
            private set;
        }

        public ILogger Logger { get; private set; }

        /// <summary>
        /// Busy loop to wait for the background thread operation
        /// </summary>
        internal void WaitForResult()
        {
            // Checks the static slot rather than this instance, so it ends when whichever request
            // occupies the slot finishes.
            while (BidirectionalHandler.Request.Status != OperationStatus.Finished)
            {
                Thread.Sleep(50);
            }
        }

        internal void WaitForResult(long msTimeout)
        {
            DateTime timeStarted = DateTime.Now;
            bool timeoutReached = false;

            while (BidirectionalHandler.Request.Status != OperationStatus.Finished && !timeoutReached)
            {
                Thread.Sleep(50);
                // Elapsed time is checked after each 50 ms sleep, so with 15000 the loop ends at
                // most about one sleep after 15 seconds.
                timeoutReached = (DateTime.Now - timeStarted).TotalMilliseconds >= msTimeout;
            }

            if (timeoutReached)
            {
                Logger.Log(BidirectionalHandler.Request.Operation + " timed out.");
            }

            // Forcing Finished after a timeout also stops the event handler from running this
            // request later, because it only executes Waiting requests.
            BidirectionalHandler.Request.Status = OperationStatus.Finished;
        }

        protected ConfigurationSettings ActiveConfiguration
        {
            get
            {
                return BidirectionalHandler.ActiveConfiguration;
            }
            set
            {
                BidirectionalHandler.ActiveConfiguration = value;
            }
        }

        protected void SetActiveConfiguration(Document document)
        {
            // Takes the first configuration marked Selected; having none selected throws.
            Configuration activeConfiguration = AssocHandler.Configurations.Where(c => c.Value.Selected).Select(c => c.Value).FirstOrDefault();

            if (activeConfiguration == null)
            {
                throw new NullReferenceException("No active configuration found.");
            }

            ActiveConfiguration = activeConfiguration.Settings;

            // Compiles the document's elements into the shared settings that
            // BidirectionalHandler.ActiveConfiguration exposes to every request.
            IConfigurationSettingsElementsCompiler parameters = new ConfigurationSettingsElementsCompiler(document);
            ActiveConfiguration.CompileElementsForSynchronization(ref parameters);
        }

        public string ActiveDocument
        {
            get
            {
                return BidirectionalBaseHandler.Bidirectionalhandler.ActiveDocument;
            }
        }

        /// <summary>
        /// Selects every configuration whose Name matches and deselects all others. If none
        /// matches, the last previously selected key is selected again and false is returned. For
        /// example, with A selected and B not, a request for "C" deselects both, reselects A and
        /// returns false. If nothing matched and nothing had been selected, all stay deselected.
        /// </summary>
        protected bool SetActiveConfiguration(string configurationName)
        {
            Dictionary<string, Configuration> configurations = AssocHandler.Configurations;
            if (configurations == null || configurations.Keys.Count == 0)
                throw new NullReferenceException("No active configuration found.");

            string currentActiveConfiguration = "";
            bool requestedConfigurationisActive = false;
            foreach (string key in configurations.Keys)
            {
                if (configurations[key].Selected)
                {
                    currentActiveConfiguration = key;
                }

                if (configurations[key].Name == configurationName)
                {
                    configurations[key].Selected = true;
                    requestedConfigurationisActive = true;
                }
                else
                {
                    configurations[key].Selected = false;
                }
            }

            if (!requestedConfigurationisActive && currentActiveConfiguration != "")
            {
                configurations[currentActiveConfiguration].Selected = true;
                return false;
            }
            else if (requestedConfigurationisActive)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
