/*
 * Implements the bridge calls that the bidirectional service runs on the background thread. Most
 * calls build a request object and store it in the static BidirectionalHandler.Request slot, where
 * the new request has Requested status. The BidirectionalHandler worker loop sees that status,
 * sets it to Waiting and raises the external event, and BidirectionalExternalEventHandler then
 * runs the request on Revit's UI thread. Meanwhile the caller polls until the request is Finished
 * or a timeout passes, then copies its errors and result. getActiveDocument and getGeomUnit
 * instead run their code directly on the hidden form's thread through Invoke.
 */
using Autodesk.Revit.UI;
using Rennetor.Bidirectional.Base;
using RENNETOR.LiveLink.Revit.BidirectionalRequests;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.TestIntegration;
using LiveLinkForRevitUtils.AssocHandling;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// Creates and execute the bridge communication under a background thread. All bridge methods are executed
    /// in the background thread. The instances of this class create the requests that are executed under the  
    /// UI Revit thread, because some operations must execute under this thread.
    /// </summary>
    public class BackgroundBidirectionalHandler : BidirectionalBase
    {
        /// <summary>
        /// Invoke on this form blocks the calling thread until the delegate has run on the form's
        /// thread, which is Revit's UI thread.
        /// </summary>
        private readonly ExternalEventForm _ExternalEventForm;
        private readonly ILogger _Logger;
        private readonly IDialogUtils _ErrorDialogUtils;
        private readonly BidirectionalHandler _Bidirectionalhandler;

        /// <summary>
        /// Built inside the worker's DoWork, so this constructor, and the service start with a pipe
        /// address and a short identifier, run on the background thread.
        /// </summary>
        public BackgroundBidirectionalHandler(BidirectionalHandler bidirectionalhandler, ExternalEventForm externalEventForm, ILogger logger, IDialogUtils errorDialogUtils)
        {
            this._Bidirectionalhandler = bidirectionalhandler;
            this._ErrorDialogUtils = errorDialogUtils;
            this._Logger = logger;
            this._ExternalEventForm = externalEventForm;

            StartBidirectionalService("net.pipe://pipe/com.rennetor.bidirectional.llrev.52a", "llrev", false);

        }

        public BidirectionalHandler Bidirectionalhandler
        {
            get { return _Bidirectionalhandler; }
        }

        public IDialogUtils ErrorDialogUtils
        {
            get { return _ErrorDialogUtils; }
        }

        public ILogger Logger
        {
            get { return _Logger; }
        }

        /// <summary>
        /// Reads the static slot again, so it copies error, details and warnings from whatever
        /// request occupies the slot when it is called.
        /// </summary>
        private void SetErrors()
        {
            _lastError = BidirectionalHandler.Request.LastError;
            _lastErrorDetails = BidirectionalHandler.Request.LastErrorDetails;
            _lastWarnings = BidirectionalHandler.Request.LastWarnings;
        }

        #region Bridge Methods

        public override int setEquations(int nEquations, String[] names, String[] values)
        {
            LogBridgeCall();

            // Assigning a new request is what triggers the work: its Requested status is what the
            // worker loop acts on.
            BidirectionalHandler.Request = new SetEquationsRequest(nEquations, names, values, this);
            // Polls every 50 ms for up to 15 seconds; afterwards the request is Finished either
            // way, and Result holds whatever Execute stored.
            BidirectionalHandler.Request.WaitForResult(15000L);

            SetErrors();
            return (int)BidirectionalHandler.Request.Result;
        }

        public override List<string> exportModel2(string assocFileName)
        {
            LogBridgeCall();

            ResetTempFileGeneration();

            BidirectionalHandler.Request = new ExportModelRequest(assocFileName, this);
            // No timeout here: the export may take any length of time, and this thread keeps
            // polling until the UI thread finishes it.
            BidirectionalHandler.Request.WaitForResult();

            SetErrors();
            return (List<string>)BidirectionalHandler.Request.Result;
        }

        public override List<string> exportModel3(string cadIdsFile, int needAllBodies)
        {
            LogBridgeCall();

            // needAllBodies is not used; the CAD ids file is passed on as the assoc file name.
            return exportModel2(cadIdsFile);
        }

        public override List<string> getParameterInfo(String[] inNames, ref string warning)
        {
            LogBridgeCall();

            // Because a ref argument cannot be stored, only an assignment made inside the request
            // constructor can reach the caller's warning variable.
            BidirectionalHandler.Request = new GetParameterInfoRequest(inNames, ref warning, this);
            BidirectionalHandler.Request.WaitForResult(15000L);

            SetErrors();
            return (List<string>)BidirectionalHandler.Request.Result;
        }

        /// <summary>
        /// Only logs the call; the flags are not kept.
        /// </summary>
        public override void setAssocFlags(int assocFlags)
        {
            LogBridgeCall();
        }

        public override void setObjectTypeFilter(int objectTypeFilterFlag)
        {
            LogBridgeCall();
        }

        public override int selectDocument(int arrayLength, String[] document)
        {
            LogBridgeCall();

            BidirectionalHandler.Request = new SelectDocumentRequest(arrayLength, document, this);
            // Document selection gets a 10 second limit.
            BidirectionalHandler.Request.WaitForResult(10000L);

            SetErrors();
            return (int)BidirectionalHandler.Request.Result;
        }

        public override string getActiveDocument(int oneWindow)
        {
            LogBridgeCall();

            string retVal = "";
            // retVal is assigned inside the delegate, and Invoke returns only after the delegate
            // has finished, so the value is ready at the return.
            _ExternalEventForm.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    _lastError = String.Empty;
                    if (String.IsNullOrWhiteSpace(Bidirectionalhandler.ActiveDocument))
                    {
                        // An error key is stored rather than a message, and a null document string
                        // is returned.
                        _lastError = "No_document_open_in_Revit";
                        retVal = null;                       
                    }
                    else
                    {
                        // The result is a list of fields, each ended by '\0', with an extra '\0'
                        // after the last one. For example, "C:\p\a.rvt\0Cfg\0\0". In test mode
                        // only the file name is sent, as in "a.rvt\0Cfg\0\0". If the configuration
                        // lookup throws, the return value is null and the error is set.
                        retVal = (!Bidirectionalhandler.InTestMode) ? Bidirectionalhandler.ActiveDocument + '\0' : Path.GetFileName(Bidirectionalhandler.ActiveDocument) + '\0';
                        retVal += GetActiveConfigurationName() + '\0' + '\0';
                    }
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                    retVal = null;
                    _lastError = "Internal_error";
                    _lastErrorDetails = "Exception when retrieving the active document";
                }
            }));

            return retVal;
        }

        public override String getGeomUnit(int type)
        {
            LogBridgeCall();

            string lengthUnit = String.Empty;
            _ExternalEventForm.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    // Type 1 asks for the length unit and type 2 for the angle unit; any other
                    // value returns an empty string without setting an error.
                    if (type == 1)
                    {
                        lengthUnit = LiveLinkForRevitUtils.UnitHandler.CurrentRennetorDocumentLengthUnit; //Length
                        return;
                    }
                    if (type == 2)
                    {
                        lengthUnit = LiveLinkForRevitUtils.UnitHandler.CurrentRennetorDocumentAngleUnit;
                        return;
                    }
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                    _lastError = "Internal_error";
                    _lastErrorDetails = String.Format("Exception when retrieving unit for unit type: {0}", type);
                }
            }));

            return lengthUnit;
        }

        public override String queryFeatureType(String featStr)
        {
            LogBridgeCall();

            return null;
        }

        /// <summary>
        /// Serializes openModel, saveModel, close and quit, so that two of these calls cannot
        /// overwrite each other's request in the shared slot.
        /// </summary>
        object testCallLock = new object();
        public override int openModel(String model)
        {
            lock (testCallLock)
            {
                LogBridgeCall();
                // A '?' anywhere in the path marks a test call. Every '?' is removed and test mode
                // is switched on, so getActiveDocument then reports only the file name. For
                // example, "C:\m\a.rvt?" opens "C:\m\a.rvt".
                if (model.Contains("?"))
                {
                    model = model.Replace("?", "");
                    Bidirectionalhandler.InTestMode = true;
                }

                BidirectionalHandler.Request = new OpenModelRequest(model, this);
                // Opening a model is given the longest limit, 30 seconds.
                BidirectionalHandler.Request.WaitForResult(30000L);

                SetErrors();
                return (int)BidirectionalHandler.Request.Result;
            }
        }

        ///<summary>Save current document.</summary>
        ///<param name="filename"> File to save.</param>
        ///<return> 1 for succesfull save , 0 for failed attempt.</return>
        public override int saveModel(String filename)
        {
            lock (testCallLock)
            {
                LogBridgeCall();
                BidirectionalHandler.Request = new SaveModelRequest(filename, this);
                BidirectionalHandler.Request.WaitForResult(20000L);

                SetErrors();
                return (int)BidirectionalHandler.Request.Result;
            }
        }

        public override int close()
        {
            lock (testCallLock)
            {
                LogBridgeCall();
                // Test mode is cleared before the close request is made, so later document queries
                // send full paths again.
                Bidirectionalhandler.InTestMode = false;
                BidirectionalHandler.Request = new CloseDocumentRequest(this);
                BidirectionalHandler.Request.WaitForResult(20000L);

                SetErrors();
                return (int)BidirectionalHandler.Request.Result;
            }
        }

        public override void quit()
        {
            lock (testCallLock)
            {
                LogBridgeCall();
                BidirectionalHandler.Request = new ExitRevitRequest(this);
                // quit returns nothing; only the error fields of the request are copied.
                BidirectionalHandler.Request.WaitForResult(15000L);

                SetErrors();
            }
        }

        #endregion Bridge Methods

        /// <summary>
        /// Throws when no configurations exist, and getActiveDocument turns that into an internal
        /// error. Otherwise it returns the name of the first Selected configuration in enumeration
        /// order, or an empty string if none is selected.
        /// </summary>
        internal string GetActiveConfigurationName()
        {
            string activeConfigurationName = "";
            Dictionary<string, Configuration> configurations = AssocHandler.Configurations;
            if (configurations == null || configurations.Keys.Count == 0)
                throw new NullReferenceException("No active configuration found.");

            Configuration config;
            foreach (string key in configurations.Keys)
            {
                config = configurations[key];
                if (config.Selected)
                {
                    activeConfigurationName = config.Name;
                    break;
                }
            }
            return activeConfigurationName;
        }
 
        /// <summary>
        /// The compiler fills methodName with the caller's name, so a call from openModel logs
        /// "Calling openModel ".
        /// </summary>
        public void LogBridgeCall(string info = "", [CallerMemberName] string methodName = "")
        {
            Logger.Log(String.Format("Calling {0} {1}", methodName, info));
        }
    }
}
