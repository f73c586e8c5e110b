/*
 * Writes the loaded model's extern parameters into the worksheet. Execute asks the ParameterTable
 * for the data and, if there is any, for a matching header and comment. It then writes all three
 * through the Excel utility while Excel events are switched off. The split-value setting goes to
 * both table calls so that the data and the header agree on their columns. At the end of every
 * run, events are restored and the dialog and the Excel utility are disposed.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using Rennetor.LiveLink.Excel.Core;
    using Rennetor.LiveLink.Excel.Core.Core;
    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Core.Util;

    /// <summary>
    /// Class used for implementing the functionality to import external parameters from the RENNETOR file
    /// </summary>
    public class ParameterExtern : ICommand
    {
        private readonly IExcelAddinGlobals _Globals;
        private readonly IExcelAddinSettings _Settings;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        /// <summary>
        /// Constructed here, not obtained from the builder like the other services.
        /// </summary>
        private readonly IParameterTable _ParameterTable = new ParameterTable();
        private IExcelUtil _ExcelUtil;
        /// <summary>
        /// The dialog service and the Excel utility are both disposed and cleared in the finally
        /// block of Execute.
        /// </summary>
        private IDialogService _Dialog;

        /// <summary>
        /// Initializes a new instance of the ParameterExtern class
        /// </summary>
        /// <param name="ribbonServiceBuilder">interface of a class Builder for the Ribbon services</param>
        /// <param name="rennetorModelService">interface of a RennetorModelService class</param>
        /// <param name="settings">interface of addin settings</param>
        public ParameterExtern(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            this._Builder = ribbonServiceBuilder;
            this._RennetorModelService = rennetorModelService;
            this._Settings = settings;
            this._Localisation = this._Builder.CreateLocalisationResolver();
            this._ExcelUtil = this._Builder.CreateExcelUtil();
            this._Dialog = this._Builder.CreateDialogService();
            // Taken from the builder, not passed in; Execute needs it to read and set the
            // EnableEvents flag.
            this._Globals = this._Builder.Globals;
        }

        /// <summary>
        /// Implements the functionality behind importing external parameters to an excel file.  Called from the PrameterExtern button on the ribbon
        /// </summary>
        public void Execute()
        {
            // The caller's event state is saved first, so the finally block restores exactly that
            // value and not simply true.
            bool enevents = this._Globals.EnableEvents;
            try
            {
                // The true argument selects the extern-prefixed parameters; the same flag is
                // passed again for the header below.
                string[,] data = this._ParameterTable.GetParamTable(this._RennetorModelService, true, this._Settings.SplitValue);
                // A null table or one with zero cells means there is nothing to import. A warning
                // is shown, the sheet is left untouched, and the finally block still runs.
                if (data == null || data.Length == 0)
                {
                    this._Dialog.ShowWarningDialog("No_parameters_found_with_extern_prefix");
                    return;
                }

                // Events are switched off only once there is data, and they stay off while the
                // cells are written.
                this._Globals.EnableEvents = false;
                ParameterHeaderAndComment hc = this._ParameterTable.GetHeaderAndComment(this._Localisation, this._Settings.SplitValue, true);
                this._ExcelUtil.SetCells(hc.Header, data, hc.Comment, true);
            }
            catch (Exception ex)
            {
                // Failures from building the table or writing the cells are shown in an error
                // dialog instead of reaching the ribbon.
                this._Dialog.ShowErrorDialog(ex);
            }
            finally
            {
                // Events are restored before anything is disposed, so an exception from Dispose
                // cannot leave Excel events switched off.
                this._Globals.EnableEvents = enevents;
                if (this._Dialog != null)
                {
                    this._Dialog.Dispose();
                    this._Dialog = null;
                }

                if (this._ExcelUtil != null)
                {
                    this._ExcelUtil.Dispose();
                    this._ExcelUtil = null;
                }
            }
        }
    }
}
