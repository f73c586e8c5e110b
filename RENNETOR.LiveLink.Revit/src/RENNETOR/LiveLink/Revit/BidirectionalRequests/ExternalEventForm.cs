using System;
using System.Diagnostics;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// ExternalEventForm used for Revit 2017 
    /// The event needs to be raised from a pop-up window ... for some reason
    /// </summary>
    public partial class ExternalEventForm : Form
    {
        /// <summary>
        /// The form hosts a button and lets other threads raise the external event through its own
        /// thread.
        /// </summary>
        private readonly ExternalEvent _ExternalEvent;
        private readonly ILogger _Logger;


        /// <summary>
        /// Setup delegates
        /// </summary>
        /// <param name="externalEvent"></param>
        /// <param name="logger"></param>
        public ExternalEventForm(ExternalEvent externalEvent, ILogger logger)
        {
            InitializeComponent();
            _Logger = logger;
            _ExternalEvent = externalEvent;
        }

        /// <summary>
        /// Fires the event
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            var result = _ExternalEvent.Raise();
            // Denied means Revit did not accept the raise; this is only traced.
            if (result == ExternalEventRequest.Denied)
            {
                Trace.WriteLine("ExternalEventRequest.Denied");
            }
        }

        /// <summary>
        /// Raises the external event on the thread of the form
        /// </summary>
        public ExternalEventRequest RaiseEvent()
        {
            // Stays Denied if Raise throws, so callers see a failure.
            var request = ExternalEventRequest.Denied;
            // Invoke blocks until the delegate has run on the form's thread, which requires the
            // form's handle to exist.
            Invoke(new MethodInvoker(() =>
            {
                try
                {
                    var result = _ExternalEvent.Raise();
                    request = result;
                    if (result == ExternalEventRequest.Denied)
                    {
                        Trace.WriteLine("ExternalEventRequest.Denied");
                    }
                }
                catch (Exception e)
                {
                    _Logger.LogException(e);
                }
            }));
            return request;
        }
    }
}
