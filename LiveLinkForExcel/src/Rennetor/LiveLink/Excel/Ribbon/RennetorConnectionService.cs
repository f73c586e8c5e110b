/*
 * Extends the core connection helpers with a ribbon-level check that the server still answers.
 * IsServerRunning probes the server with ModelUtil.Tags whenever the globals report a connection.
 * A CsException from that probe means the connection is lost, and a localized message box is shown
 * if the caller asks for one. The three-argument constructor leaves ModelUtil and the localisation
 * resolver null. With ModelUtil null the check returns false, and with no resolver no message is
 * shown, until those properties are set.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System.Windows.Forms;

    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Core.Util;

    using RallaVik;

    using Api = IRennetorConnectionService;

    public class RennetorConnectionService : Core.RennetorConnectionServiceCore, Api
    {
        // injectable dependencies
        private readonly IExcelAddinGlobals _Globals;

        private readonly ILiveLinkRibbon _Ribbon;

        /// <summary>
        /// Not readonly, because the Localisation setter can replace it after construction.
        /// </summary>
        private ILocalisationResolver _Localisation;

        private readonly IDialogService _Dialog;

        public ILocalisationResolver Localisation
        {
            get { return _Localisation; }

            set
            {
                // Null assignments are ignored, so once a resolver is set it cannot be cleared
                // through this property.
                if (value != null)
                {
                    this._Localisation = value;
                }
            }
        }

        public IModelUtil ModelUtil
        {
            get;
            set;
        }

        public RennetorConnectionService(
            IExcelAddinGlobals globals,
            ILiveLinkRibbon ribbon, 
            ILocalisationResolver localisationResolver, 
            IDialogService dialogService,
            IModelUtil modelUtil)
        {
            this.ModelUtil = modelUtil;
            _Globals = globals;
            _Ribbon = ribbon;
            _Localisation = localisationResolver;
            _Dialog = dialogService;
        }

        /// <summary>
        /// ModelUtil and _Localisation stay null after this constructor runs.
        /// </summary>
        public RennetorConnectionService(IExcelAddinGlobals globals, ILiveLinkRibbon ribbon, IDialogService dialogService)
        {
            _Globals = globals;
            _Ribbon = ribbon;
            _Dialog = dialogService;
        }

        /// <summary>
        /// Returns true only when the globals report a connection, ModelUtil is set and Tags
        /// returns normally. Exceptions other than CsException are not caught here and reach the
        /// caller.
        /// </summary>
        public bool IsServerRunning(bool showerrordialog)
        {
            bool running = false;
            if (_Globals.IsConnected && ModelUtil != null)
            {
                try
                {
                    // The result is discarded; the call serves only as a round trip to the server.
                    ModelUtil.Tags();
                    running = true;
                }
                catch (CsException)
                {
                    // Whether or not a message box is shown, the method returns false after a
                    // CsException.
                    if (showerrordialog && _Localisation != null)
                    {
                        string error = _Localisation.Localize("The_connection_to_RENNETOR_Multiphysics_Server_or_RENNETOR_Server_has_been_lost");
                        _Dialog.ShowMessageBox(error, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    }
                }
            }

            return running;
        }

        /// <summary>
        /// Disposes the dialog service it was given.
        /// </summary>
        public void Dispose()
        {
            // Only the dialog service is disposed; the other injected dependencies are left alone.
            if (_Dialog != null)
            {
                _Dialog.Dispose();
            }
        }
    }
}
