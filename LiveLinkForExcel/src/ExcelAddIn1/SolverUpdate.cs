/*
 * Updates the model link in Excel's active cell. After the server check, the active cell goes to a
 * model update service that the builder creates for the supplied model service. Any exception is
 * shown in an error dialog, and the finally block disposes the dialog and diagnostics helpers and
 * nulls their fields. Unlike the solve and update-all commands, this one sets no status text and
 * leaves alerts as they are.
 */
using System;
using LLutil;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public class SolverUpdate : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly IExcelActive _Active;
        /// <summary>
        /// Not readonly because Execute disposes and nulls it; _Dialog is handled the same way.
        /// </summary>
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        private readonly IModelUpdateService _ModelUpdate;
        private readonly IExcelAddinSettings _Settings;

        public SolverUpdate(
            ICommonServiceBuilder commonServiceBuilder,
            IRennetorModelService rennetorModelService,
            ILiveLinkRibbon ribbon,
            IExcelAddinSettings settings)
        {
            if (commonServiceBuilder == null) { throw new ArgumentNullException("commonServiceBuilder"); }
            if (rennetorModelService == null) { throw new ArgumentNullException("rennetorModelService"); }
            if (ribbon == null) { throw new ArgumentNullException("ribbon"); }
            if (settings == null) { throw new ArgumentNullException("settings"); }

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;

            _Localisation = _Builder.CreateLocalisationResolver();
            _Active = _Builder.CreateExcelActive();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
            // The update service is bound to the model service given to the constructor, so every
            // update goes to that model.
            _ModelUpdate = _Builder.CreateModelUpdateService(_RennetorModelService);
        }

        public void Execute()
        {
            try
            {
                // An early return still reaches finally, which disposes the dialog and diagnostics
                // helpers.
                if (!_Rennetor.IsServerRunning(_Ribbon, true))
                {
                    return;
                }
                var cell = _Active.GetActiveCell();
                _ModelUpdate.UpdateMain(cell);
            }
            catch (Exception e)
            {
                // The dialog has to be shown here, before finally disposes it and sets the field
                // to null.
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }

                if (_Rennetor != null)
                {
                    _Rennetor.Dispose();
                    _Rennetor = null;
                }
            }
        }
    }
}
