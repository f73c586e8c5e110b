namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using Rennetor.LiveLink.Excel.Core;
    using Rennetor.LiveLink.Excel.Core.Core;
    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Core.Util;

    /// <summary>
    /// Class used for implementing the functionality behind opening the iporting parameters to excel
    /// </summary>
    public class ParameterSettings : ICommand
    {
        private IExcelAddinGlobals _Globals;
        private readonly IExcelAddinSettings _Settings;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        private IExcelUtil _ExcelUtil;
        private IDialogService _Dialog;
        private readonly IParameterTable _ParameterTable;

        /// <summary>
        /// Initializes a new instance of the ParameterSettings class
        /// </summary>
        /// <param name="ribbonServiceBuilder">interface of a class Builder for the Ribbon services</param>
        /// <param name="rennetorModelService">interface of a rennetorModelService class</param>
        /// <param name="settings">interface of addin seetings</param>
        public ParameterSettings(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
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
            // The table comes from the builder, unlike ParameterExtern, which creates its own.
            this._ParameterTable = this._Builder.CreateParameterTable();
            this._Globals = this._Builder.Globals;
        }

        #region Methods

        /// <summary>
        /// Implements the finctionlaity behind opening the importing of parameters to excel.  Called when the Parameters importer button is pressed on the ribbon
        /// </summary>
        public void Execute()
        {
            // The current event state is captured so the finally block can restore it, including
            // after the early return and after errors.
            bool enevents = this._Globals.EnableEvents;
            try
            {
                // false selects parameters without filtering on the extern prefix. Length counts
                // every cell, so an empty table leads to the warning.
                string[,] data = this._ParameterTable.GetParamTable(this._RennetorModelService, false, this._Settings.SplitValue);
                if (data == null || data.Length == 0)
                {
                    this._Dialog.ShowWarningDialog("No_parameters_found");
                    return;
                }

                // Application events are switched off only after data is found, so writing the
                // cells does not trigger the add-in's own worksheet handlers.
                this._Globals.EnableEvents = false;
                // The flags must match those passed to GetParamTable, so the headers line up with
                // the data columns.
                ParameterHeaderAndComment hc = this._ParameterTable.GetHeaderAndComment(this._Localisation, this._Settings.SplitValue, false);
                this._ExcelUtil.SetCells(hc.Header, data, hc.Comment, true);
            }
            catch (Exception ex)
            {
                this._Dialog.ShowErrorDialog(ex);
            }
            finally
            {
                // Restored before the services are disposed.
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
        #endregion
    }
}
