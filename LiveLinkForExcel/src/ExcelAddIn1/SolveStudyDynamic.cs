/*
 * Runs a solve for the study tied to one ribbon control. Execute checks that the server is
 * running, shows a "Computing" status and switches Excel alerts off through the settings. It then
 * passes the control tag to a SolveModel built from the same builder, ribbon, model service and
 * settings. The constructor rejects null arguments and an empty tag, then creates its helpers from
 * the builder. Execute's finally block turns alerts back on, clears the status, and disposes the
 * dialog, diagnostics and Excel helpers, nulling their fields, so those helpers are released after
 * the first Execute.
 */
using System;
using LLutil;
using Microsoft.Office.Tools.Ribbon;

namespace ExcelAddIn1
{
    public class SolveStudyDynamic : ICommand
    {
        private readonly IExcelAddinSettings _Settings;
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private readonly ILiveLinkRibbon _Ribbon;
        /// <summary>
        /// Not readonly because Execute nulls it after disposing it; the same holds for _Rennetor
        /// and _Dialog.
        /// </summary>
        private IExcelUtil _ExcelUtil;
        private IRennetorDiagnostics _Rennetor;
        private readonly ISolveModel _SolveModel;
        /// <summary>
        /// Identifies the ribbon control that invoked the command; Execute passes it unchanged to
        /// Solve.
        /// </summary>
        private readonly string _Tag;
        private IDialogService _Dialog;
        private readonly IRennetorModelService _RennetorModelService;

        public SolveStudyDynamic(
            ICommonServiceBuilder commonServiceBuilder,
            IRennetorModelService rennetorModelService,
            ILiveLinkRibbon ribbon,
            string controlTag,
            IExcelAddinSettings settings)
        {
            if (commonServiceBuilder == null) { throw new ArgumentNullException("commonServiceBuilder"); }
            if (rennetorModelService == null) { throw new ArgumentNullException("rennetorModelService"); }
            if (ribbon == null) { throw new ArgumentNullException("ribbon"); }
            if (string.IsNullOrEmpty(controlTag)) { throw new ArgumentNullException("controlTag"); }
            if (settings == null) { throw new ArgumentNullException("settings"); }

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Tag = controlTag;
            _Settings = settings;

            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();

            _SolveModel =  new SolveModel(_Builder, _Ribbon, _RennetorModelService, _Settings);
        }

        public void Execute()
        {
            try
            {
                // Returning here still runs the finally block, so the status is cleared and the
                // helpers are disposed even though no solve started.
                if (!_Rennetor.IsServerRunning(_Ribbon, true))
                {
                    return;
                }
                _ExcelUtil.SetStatus("Computing");
                // Alerts stay off only for the solve: the catch turns them back on before showing
                // the error dialog, and finally turns them on again on every path.
                _Settings.DisplayAlerts = false;
                _SolveModel.Solve(_Tag, true);
            }
            catch (Exception e)
            {
                _Settings.DisplayAlerts = true;
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
                _Settings.DisplayAlerts = true;

                _ExcelUtil.ClearStatus();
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
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }
        }
    }
}
