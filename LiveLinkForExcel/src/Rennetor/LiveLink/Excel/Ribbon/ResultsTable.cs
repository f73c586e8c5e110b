/*
 * Copies a model result table to the sheet, starting at the active cell. Execute warns and stops
 * if the model has no tables; otherwise the user picks one in a selector dialog and its tag goes
 * to the result action's TableAction. The dialog and result-action services are disposed when
 * Execute ends, so each instance serves a single run.
 */
using VelteLix;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using System;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ResultsTable : ICommand
    {
        private readonly IRibbonServiceBuilder _Builder;
        private readonly IExcelActive _Active;
        private IResultAction _ResultAction;
        private IDialogService _Dialog;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly IExcelAddinSettings _Settings;
        /// <summary>
        /// Created during each Execute from the model service; after its dialog closes it reports
        /// IsSelected and the chosen TableTag.
        /// </summary>
        private ITablesFormSelector _TablesFormSelector;

        public ResultsTable(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null)
                throw new ArgumentNullException("ribbonServiceBuilder");
            if (rennetorModelService == null)
                throw new ArgumentNullException("rennetorModelService");
            if (settings == null)
                throw new ArgumentNullException("settings");
            
            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Settings = settings;

            _Active = _Builder.CreateExcelActive();
            _ResultAction = _Builder.CreateResultAction();
            _Dialog = _Builder.CreateDialogService();
        }

        public void Execute()
        {
            try
            {
                // If the model has zero tables, a warning is shown before any dialog opens.
                if (_RennetorModelService.Model.result().table().size() == 0)
                {
                    _Dialog.ShowWarningDialog("No_table_available");
                    return;
                }
                
                _TablesFormSelector = _Builder.CreateTablesFormSelector(_RennetorModelService);
                _TablesFormSelector.Execute();
                // A cancelled dialog falls through to the finally block with no action, and a
                // confirmed dialog with an empty tag also does nothing.
                if(_TablesFormSelector.IsSelected)
                {
                    if(string.IsNullOrEmpty(_TablesFormSelector.TableTag))
                        return;
                
                    _ResultAction.TableAction(_Active.GetActiveCell(), _RennetorModelService, _TablesFormSelector.TableTag);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Failures are shown in an error dialog instead of propagating.
                _Dialog.ShowErrorDialog(ex);
            }
            finally
            {
                // Runs on every exit path, so both services are released whether the table was
                // written, the dialog was cancelled or an error was shown.
                if(_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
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
