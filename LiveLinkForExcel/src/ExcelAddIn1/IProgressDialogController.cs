/*
 * Extends IFormController with progress change handling in event-handler form and with event
 * deregistration.
 */
using System;

namespace ExcelAddIn1
{
    public interface IProgressDialogController : IFormController
    {
        void DeregisterEvents();
        void OnProgressChanged(object sender, EventArgs e);
    }
}
