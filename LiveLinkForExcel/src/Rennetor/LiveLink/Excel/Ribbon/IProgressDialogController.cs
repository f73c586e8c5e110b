using System;
using System.Linq;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface for ProgressDialogController class. The only current requirement 
    /// from outside this class is a way to deregister the events when it is time 
    /// to close the window.
    /// </summary>
    public interface IProgressDialogController : IFormController
    {
        /// <summary>
        /// Call before closing the window so the progress source no longer holds the controller and
        /// does not call into a disposed form.
        /// </summary>
        void DeregisterEvents();
        /// <summary>
        /// Standard event handler signature, so it can be attached directly to a progress event.
        /// </summary>
        void OnProgressChanged(object sender, EventArgs e);
    }
}
