/*
 * A ribbon command that writes a model result table at the active cell. It needs a running server
 * and at least one table in the model. A table selector is shown, and the chosen tag is passed to
 * TableAction. Cancelling, or choosing an empty tag, ends it without output. Exceptions are shown
 * in an error dialog. The finally block disposes the dialog service, the diagnostics and the
 * result action and sets them to null, so each instance handles one Execute call.
 */
using System;
using ExcelAddIn1.llex;
using LLbl;
using LLrg;
using LLutil;

namespace ExcelAddIn1
{
    public class ResultsTable : ICommand
    {

        #region fields members

        private readonly ICommonServiceBuilder _Builder;
        private IRennetorDiagnostics _Rennetor;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly IExcelActive _Active;
        private IResultAction _ResultAction;
        private IDialogService _Dialog;
        private readonly IRennetorModelService _RennetorModelService;
        private ITablesFormSelector _TablesFormSelector;

        #endregion

        #region constructor

        /// <summary>
        /// The null checks run before any service is created, so a bad argument leaves nothing to
        /// dispose.
        /// </summary>
        public ResultsTable(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            _Builder = commonServiceBuilder;
            _Ribbon = ribbon;
            _RennetorModelService = rennetorModelService;
            _Rennetor = _Builder.CreateRennetorDiagnostics();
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
                // When the server is not running, the command returns at once. The finally block
                // still disposes the services.
                if (!_Rennetor.IsServerRunning(_Ribbon, true))
                {
                    return;
                }

                // check model table available
                if (_RennetorModelService.Model.result().table().size() == 0)
                {
                    _Dialog.ShowWarningDialog("No_table_available");
                    return;
                }

                _TablesFormSelector = _Builder.CreateTablesFormSelector(_RennetorModelService);

                _TablesFormSelector.Execute();
                if (!_TablesFormSelector.IsSelected)
                {
                    return;
                }

                // Even a confirmed selection can carry an empty tag, and that ends the command
                // silently.
                if (string.IsNullOrEmpty(_TablesFormSelector.TableTag))
                {
                    return;
                }

                // TableAction writes nothing when the chosen table has zero rows.
                _ResultAction.TableAction(_Active.GetActiveCell(), _RennetorModelService, _TablesFormSelector.TableTag);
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
