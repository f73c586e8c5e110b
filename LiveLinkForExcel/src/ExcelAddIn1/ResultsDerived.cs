/*
 * A ribbon command that writes a derived-values evaluation at the active cell. It first checks
 * that solution data exists and that at least one numerical feature is defined. If the active
 * cell's comment carries the derived-values marker, its settings are loaded into the dialog
 * properties. The selector dialog is then shown, and the chosen tag is passed to DerivedAction.
 * Any exception is shown in an error dialog. The finally block disposes the dialog service, the
 * Excel helper and the result action and sets them to null, so each instance supports only one
 * Execute run.
 */
using System;
using System.Windows.Forms;
using VelteLix;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ResultsDerived : ICommand
    {
        #region constants

        private readonly IConstants _Constants;

        #endregion

        #region field members

        private readonly IRibbonServiceBuilder _Builder;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILocalisationResolver _Localisation;
        private IDialogService _Dialog;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private IResultAction _ResultAction;
        private IDerivedValuesSelector _Selector;
        private string[] _NamesList;

        #endregion


        #region properties

        /// <summary>
        /// Null until Execute has reached the GetNames call.
        /// </summary>
        public string[] NamesList
        {
            get { return _NamesList; }
        }

        #endregion

        #region constructors

        public ResultsDerived(IRibbonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService)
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

            _Localisation = _Builder.CreateLocalisationResolver();
            _Dialog = _Builder.CreateDialogService();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();
            _ResultAction = _Builder.CreateResultAction();

            _Constants = _Builder.CreateConstants();
        }

        #endregion

        #region Public members

        public void Execute()
        {
            try
            {
                if (!_RennetorModelService.AnySolutionData(false))
                {
                    _Dialog.ShowWarningDialog("No_solution_data_available");
                    return;
                }

                if (_RennetorModelService.NumericalTagsCount() == 0)
                {
                    _Dialog.ShowWarningDialog("No_derived_values_operation_defined");
                    return;
                }

                string comment = _ExcelUtil.GetComment(_Active.GetActiveCell());
                IDialogProperties properties = new DialogProperties(_Constants.PropertiesDerived);
                // The settings stored earlier in the comment are reused only when the comment
                // contains the derived-values marker. Otherwise the defaults from
                // PropertiesDerived stay in place.
                if (!string.IsNullOrEmpty(comment) && comment.Contains("RENNETOR DerivedValues"))
                {
                    properties.SetFromString(comment);
                }
                _NamesList = _RennetorModelService.GetNames();
                _Selector = _Builder.CreateDerivedValuesSelector(properties, _NamesList, _RennetorModelService);
                _Selector.Execute();
                // A cancelled selector ends the command without writing anything. The finally
                // block still disposes the services.
                if (!_Selector.IsSelected)
                {
                    return;
                }
                string tag = _Selector.DialogProperties.GetString("tag");
                // The active cell is read again here, so the output goes wherever the selection is
                // after the dialog closes.
                _ResultAction.DerivedAction(_Active.GetActiveCell(), _RennetorModelService, tag);
            }
#pragma warning disable 168
            catch (Exception e)
#pragma warning restore 168
            {
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
                // Runs on every exit path, including the early returns and after an error dialog.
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
