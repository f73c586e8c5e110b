/*
 * Command that writes the model's parameters whose names start with "extern" into the worksheet
 * through the Excel utility. Execute first confirms the server is running and builds the table
 * using the split-unit setting. When the table is empty it warns and stops; otherwise it picks a
 * header and recipe string that match the table's column count and hands all three to SetCells.
 * The Excel utility, diagnostics and dialog service are created in the constructor and disposed in
 * Execute's finally block on every path, including the early returns, so each instance serves one
 * Execute call.
 */
using System;

namespace ExcelAddIn1
{
    public class ParameterExtern : ICommand
    {
        #region Dependency

        private readonly IExcelAddinSettings _Settings;
        private readonly ICommonServiceBuilder _Builder;
        private readonly LLutil.ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILiveLinkRibbon _Ribbon;
        /// <summary>
        /// Not readonly because Execute releases these three services and sets them to null.
        /// </summary>
        private IExcelUtil _ExcelUtil;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;

        #endregion

        private readonly IParameterTable _ParameterTable = new ParameterTable();

        public ParameterExtern(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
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

                // true keeps only extern-prefixed names; SplitValue chooses four columns over
                // three.
                var table = _ParameterTable.GetParamTable(_RennetorModelService, true, _Settings.SplitValue);

                if (table == null || table.Length == 0)
                {
                    _Dialog.ShowWarningDialog("No_parameters_found_with_extern_prefix");
                    return;
                }

                string[] header;
                string recipe;

                // The header length has to equal the table's column count: 4 with split (value and
                // unit separate), 3 without.
                if (_Settings.SplitValue)
                {
                    header = new[] { _Localisation.Localize("Parameter"), _Localisation.Localize("Expressions"), _Localisation.Localize("Unit"), _Localisation.Localize("Description") };
                    recipe = "RENNETOR Parameters type=extern split=on";
                }
                else
                {
                    header = new[] { _Localisation.Localize("Parameter"), _Localisation.Localize("Expressions"), _Localisation.Localize("Description") };
                    recipe = "RENNETOR Parameters type=extern split=off";
                }

                _ExcelUtil.SetCells(header, table, recipe, true);
            }
            catch (Exception e)
            {
                // Any failure, including one from SetCells, is shown to the user rather than
                // rethrown.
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
