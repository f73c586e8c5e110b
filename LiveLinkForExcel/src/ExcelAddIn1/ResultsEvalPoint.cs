/*
 * A ribbon command that writes point-evaluation results at the active cell. It warns and stops
 * when there is no solution data. Otherwise it shows a point selector and passes the chosen
 * expression, dataset and point indices to EvalPointAction. Exceptions are reported through the
 * error dialog. The dialog service and result action are disposed and set to null in finally, so
 * an instance can run Execute only once.
 */
using System;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ResultsEvalPoint : ICommand
    {

        #region field members

        private readonly IRibbonServiceBuilder _Builder;
        private readonly IExcelActive _Active;
        private IResultAction _ResultAction;
        private IDialogService _Dialog;
        private IPointSelector _PointSelector;
        private readonly IRennetorModelService _RennetorModelService;

        #endregion

        #region constructors

        public ResultsEvalPoint(IRibbonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;

            _Active = _Builder.CreateExcelActive();
            _ResultAction = _Builder.CreateResultAction();
            _Dialog = _Builder.CreateDialogService();
        }

        #endregion

        #region Public members

        public void Execute()
        {
            try
            {
                if (!_RennetorModelService.AnySolutionData(true))
                {
                    _Dialog.ShowWarningDialog("No_solution_data_available");
                    return;
                }

                // The selector is created only after the solution-data check passes, so no dialog
                // is shown when there is nothing to evaluate.
                _PointSelector = _Builder.CreatePointSelector(_RennetorModelService);
                _PointSelector.Execute();
                if (!_PointSelector.IsSelected)
                {
                    return;
                }

                // The output starts at the cell that is active after the selector closes.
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
                // Disposal also runs after a cancelled selection or a reported error.
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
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
