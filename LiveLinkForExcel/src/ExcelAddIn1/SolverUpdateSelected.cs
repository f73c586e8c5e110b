/*
 * Runs a command that updates a model from the link cells on the active worksheet, one cell at a
 * time. Execute first checks that the server is running, then collects the sheet's link cells.
 * When there are several parameter links, the user picks which ones to update. Each chosen cell is
 * then passed to the model update service, with an optional remodel before each one. If an error
 * occurs, the failing cell is named in the message where possible. The status bar is cleared and
 * three of the builder-created helpers are disposed after every run.
 */
using System;
using System.Diagnostics;

using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

using LLExcel;

using Rennetor;


using Microsoft.Office.Tools.Ribbon;

namespace ExcelAddIn1
{
    public class SolverUpdateSelected : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;

        private readonly LLutil.ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILiveLinkRibbon _Ribbon;
       

        /// <summary>
        /// These helper fields are not readonly because the finally block in Execute disposes them
        /// and sets them to null.
        /// </summary>
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        private readonly IModelUpdateService _ModelUpdate;
        private readonly IPropertiesUtil _PropertiesUtil;

        private readonly IExcelAddinSettings _Settings;

        /// <summary>
        /// Throws ArgumentNullException if any of the four arguments is null. The update service is
        /// built around the same model service that Execute calls RemodelModel on.
        /// </summary>
        public SolverUpdateSelected(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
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
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;

            _Localisation = _Builder.CreateLocalisationResolver();

            _ExcelUtil = _Builder.CreateExcelUtil();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
            _PropertiesUtil = _Builder.CreatePropertyUtil();
            _Active = _Builder.CreateExcelActive();

            _ModelUpdate = _Builder.CreateModelUpdateService(_RennetorModelService);
        }

        public void Execute()
        {
            // These are declared outside the try so the catch block can tell which cell was being
            // updated when the exception was thrown.
            Excel.Range[] r = null;
            int j = 0;
            try
            {
                if (!_Rennetor.IsServerRunning(_Ribbon, true))
                {
                    // Returning here still runs the finally block, so the status is cleared and
                    // the helpers are disposed.
                    return;
                }

                Excel.Worksheet worksheet = _Active.GetOrAddActiveSheet();

                // Get the link cells, with the leftmost cells at the front of the list.
                r = _ExcelUtil.GetLinkCells(worksheet);

                // With several parameter links, a selector lets the user choose the cells to
                // update. If IsSelected is false, the method returns without updating anything.
                if (_ExcelUtil.HasMultipleParameterLinks(r))
                {
                    Excel.Range[] range = _ExcelUtil.GetParameterLinks(r);

                    IParameterUpdateSelector selector = _Builder.CreateParameterUpdateSelector(range);
                    selector.Execute();
                    
                    
                    if (!selector.IsSelected)
                    {
                        return;
                    }
                    r = null;
                    // The user's selection replaces the full list of link cells.
                    r = selector.SelectedRange;
                }

                Debug.WriteLine("Update Selected");
                _ExcelUtil.SetStatus("Updating");

                int count = r.Length;
                //Loop throught each link cell and update the model

                j = 0;
                for (; j < count; j++)
                {
                    Debug.WriteLine(j);
                    Debug.WriteLine(r[j].get_Address(ReferenceStyle: Excel.XlReferenceStyle.xlA1));

                    // RemodelModel is called before every cell, not once per run. With three cells
                    // it runs three times.
                    if (_Settings.RenewModel)
                    {
                        _RennetorModelService.RemodelModel();
                    }
                    _ModelUpdate.UpdateMain(r[j]);
                }
                Debug.WriteLine("Done");
            }
            catch (Exception ex)
            {
                // Takes this path when no cell can be blamed. If GetOrAddActiveSheet throws, r is
                // still null. If the exception comes after the loop ends, j equals r.Length.
                if (r == null || j >= r.Length)
                {
                    _Dialog.ShowErrorDialog(ex, ex.Message);
                    return;
                }

                // Reads the failing cell's comment into the properties helper, so that GetName and
                // GetKind describe that cell.
                _PropertiesUtil.Property = _ExcelUtil.GetComment(r[j]);

                // The localized text uses "#0" as the placeholder for the name and kind, and "#1"
                // for the cell's A1 address.
                string msg = _Localisation
                    .LocalizeError("Error_when_updating")
                    .Replace("#0", string.Format("{0} {1}",
                        _PropertiesUtil.GetName(), _PropertiesUtil.GetKind()))
                    .Replace("#1", r[j].get_Address(ReferenceStyle: Excel.XlReferenceStyle.xlA1));
                _Dialog.ShowErrorDialog(ex, msg);
            }
            finally
            {
                _ExcelUtil.ClearStatus();
                // The null checks guard against disposing a helper that is already null.
                if (_Dialog != null) { _Dialog.Dispose(); _Dialog = null; }
                if (_Rennetor != null) { _Rennetor.Dispose(); _Rennetor = null; }
                if (_ExcelUtil != null) { _ExcelUtil.Dispose(); _ExcelUtil = null; }
            }
        }
    }
}
