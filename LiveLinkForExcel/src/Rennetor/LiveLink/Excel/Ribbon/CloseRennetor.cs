/*
 * Ribbon command that asks for confirmation and then disconnects from the RENNETOR server. Execute
 * shows a localized OK/Cancel message box and reads the result from the dialog service. Only on OK
 * does it clear the ribbon's file state, disconnect the server service and disable the ribbon
 * controls, in that order. The dialog and server services are created in the constructor and
 * disposed in the finally block whether or not the user confirmed.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using System.Windows.Forms;
    using Core.Interfaces;
    using Core.Util;

    /// <summary>
    /// model_closecomsol - close server connection
    /// </summary>
    public class CloseRennetor: ICommand
    {
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private IDialogService _Dialog;
        private readonly ILiveLinkRibbon _Ribbon;
        private IRennetorServerService _RennetorServer;

        public CloseRennetor(IRibbonServiceBuilder ribbonServiceBuilder, ILiveLinkRibbon ribbon)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }

            _Builder = ribbonServiceBuilder;
            _Ribbon = ribbon;
            _Localisation = _Builder.CreateLocalisationResolver();
            _RennetorServer = _Builder.CreateRennetorServerService();
            _Dialog = _Builder.CreateDialogService();
        }

        public void Execute()
        {
            try
            {
                var msg = _Localisation.Localize("This_will_disconnect_Excel_from_RENNETOR_server");
                _Dialog.ShowMessageBox(msg, "RENNETOR", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                // Any result other than OK leaves the connection and the ribbon unchanged, but the
                // server service is still disposed below.
                if (_Dialog.MessageBoxDialogResult == DialogResult.OK)
                {
                    _Ribbon.SetNoFile();
                    _RennetorServer.Disconnect();
                    _Ribbon.EnableControls(false);
                }
            }
            finally
            {
                // There is no catch here, so an exception from the dialog, the ribbon or the
                // server reaches the caller after this cleanup has run.
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }

                if (_RennetorServer != null)
                {
                    _RennetorServer.Dispose();
                    _RennetorServer = null;
                }
            }
        }
    }
}
