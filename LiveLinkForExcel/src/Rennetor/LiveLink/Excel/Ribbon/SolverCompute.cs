/*
 * Runs a solve of the model's first study from the ribbon. The constructor checks its four
 * dependencies, takes a localisation resolver, Excel utility and dialog service from the ribbon
 * service builder, and builds the solver from the same objects. Execute sets a status and turns
 * alerts off before solving. It shows server exceptions as a localised message and any other
 * exception directly. Then it turns alerts back on, clears the status and disposes the Excel
 * utility and dialog.
 */
using System;
using RallaVik;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Diagnostics;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class SolverCompute : ICommand
    {
        private readonly IExcelAddinSettings _Settings;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly Rennetor.LiveLink.Excel.Core.Util.ILocalisationResolver _Localisation;
        private readonly ILiveLinkRibbon _Ribbon;
        private IExcelUtil _ExcelUtil;
        private IDialogService _Dialog;
        private readonly ISolveModel _SolveModel;

        public SolverCompute(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }
            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }
            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;

            _Localisation = _Builder.CreateLocalisationResolver();

             _ExcelUtil = _Builder.CreateExcelUtil();
             _Dialog = _Builder.CreateDialogService();
            _SolveModel = new SolveModel(_Builder, _Ribbon, _RennetorModelService, _Settings);

        }

        public void Execute()
        {
            try
            {
                Debug.WriteLine(("solver_solve_Click"));
                var studyTags = _RennetorModelService.Model.study().tags();
                // With no studies there is nothing to solve; the return still passes through
                // finally, so alerts come back on and the status is cleared.
                if (studyTags.Length == 0) return;
                // Only the first study tag is solved; for tags {"std1","std2"} only "std1" is
                // passed to Solve.
                var tag = studyTags[0];
                Debug.WriteLine(String.Format("tag: {0}", tag));
                _ExcelUtil.SetStatus("Computing");
                // Alerts stay off only while solving; the catch blocks and finally set them back
                // to true.
                _Settings.DisplayAlerts = false;
                _SolveModel.Solve(tag,true);
            }
            catch (CsServerException e)
            {
                // Server exceptions get their message from a resolver built on the localisation
                // instance from the builder.
                var resolver = new CsServerExceptionInfoResolver(_Localisation);
                var msg = resolver.GetCsServerExceptionMessage(e);
                _Settings.DisplayAlerts = true;
                _Dialog.ShowErrorDialog(msg);
            }
            catch (Exception e)
            {
                _Settings.DisplayAlerts = true;
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
                // Runs after success, after the early return and after either catch.
                _Settings.DisplayAlerts = true;
                _ExcelUtil.ClearStatus();
                // Each field is set to null after disposal, so the null checks dispose each object
                // at most once.
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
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
