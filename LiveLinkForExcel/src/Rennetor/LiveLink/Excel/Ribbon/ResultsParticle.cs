/*
 * Exports particle-tracing results to the sheet, starting at the active cell. Execute requires
 * both a particle results dataset and solved particle results, and it prefills the particle dialog
 * from a matching cell comment. It then validates the user's choices and passes them to the result
 * action's ParticleAction. The dialog, Excel and result-action services are created in the
 * constructor and disposed when Execute ends, so each instance serves a single run.
 */
using VelteLix;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using System;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ResultsParticle : ICommand
    {
        private readonly IConstants _Constants;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly IExcelActive _Active;
        /// <summary>
        /// _ExcelUtil, _Dialog and _ResultAction are disposed and cleared in Execute's finally
        /// block, which is why they are not readonly.
        /// </summary>
        private IExcelUtil _ExcelUtil;
        private IDialogService _Dialog;
        private readonly ILocalisationResolver _Localisation;
        private IResultAction _ResultAction;
        /// <summary>
        /// Created during Execute from the prefilled properties and the list of particle dataset
        /// tags.
        /// </summary>
        private IParticlesSelector _Selector;
        private readonly IRennetorModelService _RennetorModelService;

        public ResultsParticle(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService)
        {
            if (ribbonServiceBuilder == null)
                throw new ArgumentNullException("ribbonServiceBuilder");
            if (rennetorModelService == null)
                throw new ArgumentNullException("rennetorModelService");

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            
            _Localisation = _Builder.CreateLocalisationResolver();
            _Active = _Builder.CreateExcelActive();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Dialog = _Builder.CreateDialogService();
            _ResultAction = _Builder.CreateResultAction();
            _Constants = _Builder.CreateConstants();
        }

        public void Execute()
        {
            try
            {
                #region Evaluate Data Selection

                // Both checks must pass. If either fails, the same warning is shown and the
                // command ends.
                if (!_RennetorModelService.HasParticleResultsDataset() || !_RennetorModelService.HasSolvedParticleResults())
                {
                    _Dialog.ShowWarningDialog("No_particle_data_set_available");
                    return;
                }

                string comment = _ExcelUtil.GetComment(_Active.GetActiveCell());
                // Starts from the default particle properties held by the constants.
                IDialogProperties properties = new DialogProperties(_Constants.PropertiesParticle);
                // A comment holding "RENNETOR Particle" restores the earlier settings. Otherwise
                // the dialog starts from the default particle properties.
                if (!string.IsNullOrEmpty(comment) && comment.Contains("RENNETOR Particle"))
                {
                    properties.SetFromString(comment);
                }
                
                // The selector receives these tags, and DataSetSelected later indexes the
                // selector's own DataSets list.
                string[] dataSets = _RennetorModelService.GetParticleResultsDatasetTags();
                _Selector = _Builder.CreateParticlesSelector(properties, _RennetorModelService, dataSets);
                _Selector.Execute();

                if (!_Selector.IsSelected)
                {
                    return;
                }

                // A confirmed dialog that reports zero particles is treated as having no data.
                if (_Selector.ParticlesTotal == 0)
                {
                    _Dialog.ShowWarningDialog("No_solution_data_available");
                    return;
                }

                // At least one output is needed: position, velocity or a non-empty expression. If
                // none is chosen, a localized 'nothing to do' message is shown with the RENNETOR
                // caption.
                if (_Selector.PositionChecked == false && _Selector.VelocityChecked == false && string.IsNullOrEmpty(_Selector.Expression))
                {
                    string limit = _Localisation.Localize("Particle_tracing");
                    string nothingtodo = _Localisation.LocalizeError("Nothing_to_do");
                    _Dialog.ShowMessageBox(string.Format("{0}: {1}", limit, nothingtodo), "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return; 
                }

                #endregion

                // The flags go to ParticleAction as 1 or 0, the same integer form that
                // ResultsUpdate reads back from a stored comment.
                int positionChecked = _Selector.PositionChecked ? 1 : 0;
                int velocityChecked = _Selector.VelocityChecked ? 1 : 0;

                int evalTotal;
                int particlesEvaluation = _Selector.ParticlesTotal;
                // The evaluation count defaults to the total particle count and is replaced only
                // when the limit text parses as an integer: '500' gives 500, while '' or 'all'
                // keeps the total.
                if (int.TryParse(_Selector.ParticlesEvaluationLimit, out evalTotal))
                {
                    particlesEvaluation = evalTotal;
                }
                
                string expression = _Selector.Expression;
                
                string dataset = _Selector.DataSets[_Selector.DataSetSelected];

                _ResultAction.ParticleAction(_Active.GetActiveCell(), _RennetorModelService, dataset, positionChecked, velocityChecked, expression, particlesEvaluation);
            }
            catch (Exception ex)
            {
                // Errors from the dialog or the action are shown in an error dialog rather than
                // rethrown.
                _Dialog.ShowErrorDialog(ex);
            }
            finally
            {
                // Runs on every exit, including the early returns after warnings.
                if(_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }
                if(_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
                if(_ResultAction != null)
                {
                   _ResultAction.Dispose();
                   _ResultAction = null;
                }
            }
        }
    }
}
