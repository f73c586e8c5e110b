/*
 * Command that writes every model parameter into the worksheet through the Excel utility. Execute
 * confirms the server is running and builds a table of all parameters using the split-unit
 * setting. When the table is empty it warns and stops; otherwise it picks a header and recipe that
 * match the table's column count and passes them to SetCells, with each part of the recipe on its
 * own line. The Excel utility, diagnostics and dialog service are created in the constructor, then
 * disposed and set to null in Execute's finally block on every path, so an instance serves one
 * Execute call.
 */
using System;

namespace ExcelAddIn1
{
    public class ParameterSettings : ICommand
    {
        #region Dependency

        private readonly IExcelAddinSettings _Settings;
        private readonly ICommonServiceBuilder _Builder;
        private readonly LLutil.ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILiveLinkRibbon _Ribbon;
        /// <summary>
        /// Not readonly because the finally block releases these three services and sets them to
        /// null.
        /// </summary>
        private IExcelUtil _ExcelUtil;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;

        #endregion

        private readonly IParameterTable _ParameterTable = new ParameterTable();

        public ParameterSettings(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            if (commonServiceBuilder == null)
                throw new ArgumentNullException("commonServiceBuilder");
            if (rennetorModelService == null)
                throw new ArgumentNullException("rennetorModelService");
            if (ribbon == null)
                throw new ArgumentNullException("ribbon");
            if (settings == null)
                throw new ArgumentNullException("settings");

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;
            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
        }

        public void Execute()
        {
            try
            {
                if (!_Rennetor.IsServerRunning(_Ribbon, true))
                    return;

                // false keeps every parameter name, so the row count equals the model's parameter
                // count.
                var table = _ParameterTable.GetParamTable(_RennetorModelService, false, _Settings.SplitValue);

                // A model with no parameters gives a zero-length array, which is reported with a
                // warning rather than written.
                if (table == null || table.Length == 0)
                {
                    _Dialog.ShowWarningDialog("No_solution_data_available");
                    return;
                }

                string[] header;
                string recipe;

                // Header length must match the table's column count: 4 when value and unit are
                // split, 3 otherwise.
                if (_Settings.SplitValue)
                {
                    header = new[] { _Localisation.Localize("Parameter"), _Localisation.Localize("Expressions"), _Localisation.Localize("Unit"), _Localisation.Localize("Description") };
                    recipe = "RENNETOR Parameters\ntype=all\nsplit=on";
                }
                else
                {
                    header = new[] { _Localisation.Localize("Parameter"), _Localisation.Localize("Expressions"), _Localisation.Localize("Description") };
                    recipe = "RENNETOR Parameters\ntype=all\nsplit=off";
                }

                _ExcelUtil.SetCells(header, table, recipe, true);
            }
            catch (Exception e)
            {
                // Errors are reported through the dialog service and not rethrown.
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

                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }

            }
        }
    }
}
