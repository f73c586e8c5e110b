using System;
using System.Windows.Forms;
using ExcelAddIn1.llex;
using ExcelAddIn1.llutil;
using LLbl;
using LLrg;
using LLutil;

namespace ExcelAddIn1
{
    /// <summary>
    /// Ribbon command that evaluates an expression at selected points and writes the result at the
    /// active cell.
    /// </summary>
    public class ResultsEvalPoint : ICommand
    {

        #region field members

        private readonly ICommonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly IExcelActive _Active;
        private IResultAction _ResultAction;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        private IPointSelector _PointSelector;
        private readonly IRennetorModelService _RennetorModelService;

        #endregion

        #region constructors

        public ResultsEvalPoint(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }
            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;

            _Active = _Builder.CreateExcelActive();
            _ResultAction = _Builder.CreateResultAction();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
        }

        #endregion

        #region Public members

        /// <summary>
        /// The services are disposed in finally, so this command instance is single-use.
        /// </summary>
        public void Execute()
        {
            try
            {
                if (!_Rennetor.IsServerRunning(_Ribbon, true))
                {
                    return;
                }

                // Unlike the derived-values command, solution data is checked with the true flag.
                if (!_RennetorModelService.AnySolutionData(true))
                {
                    _Dialog.ShowWarningDialog("No_solution_data_available");
                    return;
                }

                _PointSelector = _Builder.CreatePointSelector(_RennetorModelService);
                _PointSelector.Execute();
                if (!_PointSelector.IsSelected)
                {
                    return;
                }

                _ResultAction.EvalPointAction(
                    _Active.GetActiveCell(), _RennetorModelService, _PointSelector.Expression,
                    _PointSelector.DataSet, _PointSelector.RennetorPointsSelected);
            }
#pragma warning disable 168
            catch (Exception e)
#pragma warning restore 168
            {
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
                if (_ResultAction != null)
                {
                    _ResultAction.Dispose();
                    _ResultAction = null;
                }
            }
        }

        #endregion

    }
}
