/*
 * A ribbon command that exports particle tracing data at the active cell. It needs a running
 * server, plus a particle results dataset with solved particle results. Settings stored in the
 * active cell's comment prefill the particle selector when the comment carries the particle
 * marker. After a selection, it checks that there are particles and that at least one of position,
 * velocity or an expression was chosen. It then converts the choices into the integer flags and
 * particle count that ParticleAction expects. Errors go to the error dialog, and the finally block
 * disposes and clears the services, so an instance runs once.
 */
using System;
using System.Windows.Forms;
using VelteLix;
using ExcelAddIn1.llex;
using ExcelAddIn1.llutil;
using Microsoft.Office.Interop.Excel;
using LLbl;
using LLrg;
using LLutil;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ExcelAddIn1
{
    public class ResultsParticle : ICommand
    {

        #region constants

        private readonly IConstants _Constants;

        #endregion

        #region fields

        private readonly ICommonServiceBuilder _Builder;
        private IRennetorDiagnostics _Rennetor;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly IExcelActive _Active;
        private IExcelUtil _ExcelUtil;
        private IDialogService _Dialog;
        private readonly ILocalisationResolver _Localisation;
        private IResultAction _ResultAction;
        private readonly IRennetorModelService _RennetorModelService;
        private IParticlesSelector _Selector;

        #endregion

        #region constructor

        public ResultsParticle(
            ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon)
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

            _Localisation = _Builder.CreateLocalisationResolver();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Active = _Builder.CreateExcelActive();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Dialog = _Builder.CreateDialogService();
            _ResultAction = _Builder.CreateResultAction();
            _Constants = _Builder.CreateConstants();
        }

        #endregion

        #region Public methods

        public void Execute()
        {
            try
            {
                if (!_Rennetor.IsServerRunning(_Ribbon, true))
                {
                    return;
                }

                // check particle data available
                if (!_RennetorModelService.HasParticleResultsDataset() || !_RennetorModelService.HasSolvedParticleResults())
                {
                    _Dialog.ShowWarningDialog("No_particle_data_set_available");
                    return;
                }

                string comment = _ExcelUtil.GetComment(_Active.GetActiveCell());
                IDialogProperties properties = new DialogProperties(_Constants.PropertiesParticle);
                if (!string.IsNullOrEmpty(comment) && comment.Contains("RENNETOR Particle"))
                {
                    properties.SetFromString(comment);
                }
                string[] tags = _RennetorModelService.GetParticleResultsDatasetTags();
                _Selector = _Builder.CreateParticlesSelector(properties, _RennetorModelService, tags);

                _Selector.Execute();
                if (!_Selector.IsSelected)
                {
                    return;
                }

                // A zero particle total is reported as missing solution data, before the output
                // checks.
                if (_Selector.ParticlesTotal == 0)
                {
                    // no solution, nothing to do
                    _Dialog.ShowWarningDialog("No_solution_data_available");
                    return;
                }

                // With no position, no velocity and an empty expression, ParticleAction would
                // produce only time and particle columns. A localized "nothing to do" warning is
                // shown instead.
                if (!_Selector.PositionChecked && !_Selector.VelocityChecked && string.IsNullOrEmpty(_Selector.Expression))
                {
                    // nothing selected, nothing to do
                    string tr = _Localisation.Localize("Particle_tracing");
                    string ni = _Localisation.LocalizeError("Nothing_to_do");
                    _Dialog.ShowMessageBox(string.Format("{0}: {1}", tr, ni), "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The flags are 1 or 0 because ParticleAction uses them as multipliers when
                // counting columns.
                int position = _Selector.PositionChecked ? 1 : 0;
                int velocity = _Selector.VelocityChecked ? 1 : 0;
                int number = _Selector.ParticlesTotal;
                int limitedNParticules;
                // When the evaluation limit text parses as an integer, it replaces the total; for
                // example, "50" evaluates 50 particles. Empty or non-numeric text keeps
                // ParticlesTotal.
                if (int.TryParse(_Selector.ParticlesEvaluationLimit, out limitedNParticules))
                {
                    number = limitedNParticules;
                }

                string expr = _Selector.Expression;
                // The dataset is looked up by the selector's selected index into its DataSets
                // list.
                string dataset = _Selector.DataSets[_Selector.DataSetSelected];
                _ResultAction.ParticleAction(_Active.GetActiveCell(), _RennetorModelService, dataset, position, velocity, expr, number);
            }
            #pragma warning disable 168
            catch (Exception e)
            #pragma warning restore 168
            {
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
                // Runs after every exit path, including the warnings and early returns above.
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
