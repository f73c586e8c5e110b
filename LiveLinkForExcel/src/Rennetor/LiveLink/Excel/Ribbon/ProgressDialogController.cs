namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;

    using Core.Interfaces;

    /// <summary>
    /// Controller class for the form that is displayed while the server is starting.
    /// </summary>
    public class ProgressDialogController : IProgressDialogController, IFormController
    {
        private readonly IProgressDialogView _View;

        private readonly IRennetorServerService _Service;

        /// <summary>
        /// Subscribing here keeps this controller referenced by the service until DeregisterEvents
        /// runs. The view is bound immediately with the service's current values.
        /// </summary>
        public ProgressDialogController(IProgressDialogView view, IRennetorServerService serverService)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (serverService == null)
            {
                throw new ArgumentNullException("serverService");
            }

            _View = view;

            _Service = serverService;

            _Service.ProgressChanged += this.OnProgressChanged;

            this.Bind();
        }

        /// <summary>
        /// Set the initial properties of the view form
        /// </summary>
        public void Bind()
        {
            // The service must be a RennetorServerService; another type leaves svr null and the
            // first read throws.
            var svr = _Service as RennetorServerService;

            _View.Title = svr.Title;

            _View.FormIcon = svr.FormIcon;

            _View.LabelText = svr.LabelText;

            _View.ProgressBarValue = svr.ProgressBarValue;
        }

        /// <summary>
        /// Event handler for when a progress bar event fires, uppdates the bar with the new value
        /// </summary>
        public void OnProgressChanged(object sender, EventArgs e)
        {
            // The new value is read from the service because the event arguments carry none.
            var srv = _Service as RennetorServerService;

            _View.ProgressBarValue = srv.ProgressBarValue;
        }

        public void DeregisterEvents()
        {
            _Service.ProgressChanged -= this.OnProgressChanged;
        }
    }
}
