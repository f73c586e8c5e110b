/*
 * Ribbon command that asks the user to confirm, then resets the ribbon and disconnects from the
 * RENNETOR server. The constructor creates the localisation, server and dialog services. Execute
 * uses them and disposes the dialog and server services in its finally block. Exceptions are not
 * caught here, so they reach the caller after that cleanup.
 */
using System;
using System.Windows.Forms;
using LLutil;

namespace ExcelAddIn1
{
    public class CloseRennetor : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private IDialogService _Dialog;
        private readonly ILiveLinkRibbon _Ribbon;
        private IRennetorServerService _RennetorServer;

        public CloseRennetor(ICommonServiceBuilder commonServiceBuilder, ILiveLinkRibbon ribbon)
        {
            if (commonServiceBuilder == null)
                throw new ArgumentNullException("commonServiceBuilder");
            if (ribbon == null)
                throw new ArgumentNullException("ribbon");

            _Builder = commonServiceBuilder;
            _Ribbon = ribbon;

            _Localisation = _Builder.CreateLocalisationResolver();
            _RennetorServer = _Builder.CreateRennetorServerService();
            _Dialog = _Builder.CreateDialogService();
        }

        #region Public Interface

        public void Execute()
        {
            try
            {
                var closeMessage = _Localisation.Localize("This_will_disconnect_Excel_from_RENNETOR_server");
                _Dialog.ShowMessageBox(closeMessage, "RENNETOR", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                // Only OK goes on; Cancel leaves the ribbon and the connection untouched, though
                // both services are still disposed.
                if (_Dialog.MessageBoxDialogResult == DialogResult.OK)
                {
                    // The ribbon is reset before Disconnect is called, so if Disconnect throws,
                    // the ribbon already shows no file.
                    _Ribbon.SetNoFile();
                    _Ribbon.EnableControls(false, true);
                    _RennetorServer.Disconnect();
                }
            }
            finally
            {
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

        #endregion
    }
}
