using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.BidirectionalRequests;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.TestIntegration;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace RENNETOR.LiveLink.Revit
{
    /// <summary>
    /// Handle bidirectional comunication with the Rennetor server using Revit's external event system and
    /// launching a background thread that executes the bridge methods.
    /// It needs to be run with Revit's UI thread because it requires communication with the UI
    /// </summary>
    public partial class BidirectionalHandler
    {
        /// <summary>
        /// Event handler, with the code that Revit executes in its thread
        /// </summary>
        private readonly BidirectionalExternalEventHandler _BidirectionalExternalEventHandler;

        /// <summary>
        /// Form whose thread executes the background Revit operations, created in Revit's UI thread
        /// According to Revit's API, External Events can only be hosted by the UI thread,
        /// and the instance here contains the External Event object that can be used to execute the code in the UI thread
        /// </summary>
        private readonly ExternalEventForm _ExternalEventForm;

        private readonly IDialogUtils errorDialogUtils;

        public SynchronizationOptions SynchronizationOptions { get; set; }

        public static ConfigurationSettings ActiveConfiguration { get; set; }

        /// <summary>
        /// Logger instance to use.
        /// </summary>
        public static ILogger Logger { get; private set; }

        /// <summary>
        /// View utilities object to use for managing Revit views.
        /// </summary>
        public ViewUtils ViewUtils { get; set; }

        internal static TestAutomation TestAutomation;

        internal bool InTestMode;

        /// <summary>
        /// It is used for the keeping track of the internal requests while executing bidirectional in another
        /// thread.
        /// </summary>
        public static BidirectionalExternalRequest Request { get; set; }

        /// <summary>
        /// We concentrate all bridge operation in a single thread, so they will execute in the background (not stopping Revit)
        /// </summary>
        private readonly BackgroundWorker _BackgroundWorker = new BackgroundWorker();

        public BidirectionalHandler(ILogger logger, IDialogUtils errorDialogUtils, ViewUtils viewUtils)
        {
            this._BidirectionalExternalEventHandler = new BidirectionalExternalEventHandler(logger);
            // ExternalEvent.Create is called here, on Revit's UI thread, because Revit hosts
            // external events only from that thread.
            ExternalEvent internalEvent = ExternalEvent.Create(_BidirectionalExternalEventHandler);
            this._ExternalEventForm = new ExternalEventForm(internalEvent, logger);
            // The form is shown so that its window handle exists, and is then hidden. The
            // background thread depends on that handle to Invoke onto this thread.
            _ExternalEventForm.Size = new Size(0, 0);
            _ExternalEventForm.Show();
            _ExternalEventForm.Visible = false;
            this.errorDialogUtils = errorDialogUtils;
            Logger = logger;
            this.ViewUtils = viewUtils;

            // Each handler gets its own randomly named folder under the user's temp path, so two
            // instances never share export files. CleanUp deletes it again.
            SynchronizationOptions.ExportFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(SynchronizationOptions.ExportFolder);
            SynchronizationOptions = new SynchronizationOptions(true, true, null);

            _BackgroundWorker.DoWork += backgroundWorker_DoWork;
            _BackgroundWorker.WorkerSupportsCancellation = true;
            // The worker starts last, after the event, the form and the export folder are in
            // place, because its loop raises the event straight away.
            _BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Document related to the current request.
        /// </summary>
        public string ActiveDocument
        {
            get;
            set;
        }

        /// <summary>
        /// Operation to be executed in the background thread
        /// </summary>
        void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // generate event raiser that communicates with the bidirectional service
            try
            {
                // The bridge handler is created on the worker thread. If its constructor throws,
                // the failure is only traced and the polling loop below still runs.
                new BackgroundBidirectionalHandler(this, _ExternalEventForm, Logger, errorDialogUtils);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }

            // The loop polls the shared Request without pausing until cancellation is requested.
            while (!e.Cancel && !_BackgroundWorker.CancellationPending)
            {
                if (Request != null && Request.Status == OperationStatus.Requested)
                {
                    // Moving the status to Waiting before raising means each request raises the
                    // event only once. The event handler only runs requests that are in Waiting.
                    Request.Status = OperationStatus.Waiting;
                    RaiseExternalEvent();
                }
            }
        }

        /// <summary>
        /// CCall it to stop the bridge sevice execution in the backgound thread
        /// </summary>
        internal void StopBidirectional()
        {
            _BackgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Executes the External Event where the bridge requests are executed, in Revit's main UI thread
        /// </summary>
        ExternalEventRequest RaiseExternalEvent()
        {
            ExternalEventRequest result = ExternalEventRequest.Denied;

            if (_ExternalEventForm != null)
            {
                ViewUtils.ActivateRevitApplication();
                result = _ExternalEventForm.RaiseEvent();

                if (Logger != null)
                {
                    Logger.Log(result.ToString());
                }
            }

            if (result == ExternalEventRequest.Accepted)
            {
                ViewUtils.ActivateRevitApplication();
                Application.DoEvents();
            }
            return result;
        }

        /// <summary>
        /// Clean up files used for temporal storage.
        /// </summary>
        public void CleanUp()
        {
            Directory.Delete(SynchronizationOptions.ExportFolder, true);
        }

        /// <summary>
        /// Save the assoc files in a temporal folder for debuging purposes.
        /// </summary>
        /// <param name="files">Files to save</param>
        internal static void WriteAssocDebugData(List<string> files)
        {
            try
            {
                if (Directory.Exists("C:\\RennetorTemp"))
                {
                    if (AssocHandler.XMLAssocInformation != null)
                    {
                        AssocHandler.XMLAssocInformation.Save("C:\\RennetorTemp\\XmlAssocInformation.xml", SaveOptions.None);
                    }

                    foreach (string file in files)
                    {
                        File.Copy(file, "C:\\RennetorTemp\\" + Path.GetFileName(file), true);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }
    }
}
