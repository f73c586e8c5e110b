/*
 * Updates every link cell on the active sheet in turn through the model update service and stops
 * at the first failure. ranges and i are declared outside the try block so the catch can tell
 * which cell failed and build a localised message that names it. A status text is shown during the
 * loop and cleared in finally. Finally also disposes the dialog, diagnostics and Excel helpers and
 * nulls their fields.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public class SolverUpdateAll : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;
        private readonly LLutil.ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILiveLinkRibbon _Ribbon;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        private readonly IModelUpdateService _ModelUpdate;
        private readonly IPropertiesUtil _PropertiesUtil;
        private readonly IExcelAddinSettings _Settings;

        public SolverUpdateAll(
            ICommonServiceBuilder commonServiceBuilder,
            IRennetorModelService rennetorModelService,
            ILiveLinkRibbon ribbon,
            IExcelAddinSettings settings)
        {
            if (commonServiceBuilder == null) { throw new ArgumentNullException("commonServiceBuilder"); }
            if (rennetorModelService == null) { throw new ArgumentNullException("rennetorModelService"); }
            if (ribbon == null) { throw new ArgumentNullException("ribbon"); }
            if (settings == null) { throw new ArgumentNullException("settings"); }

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
            // Kept outside try so the catch can read them. ranges stays null if the failure
            // happens before GetLinkCells returns.
            Microsoft.Office.Interop.Excel.Range[] ranges = null;
            int i = 0;
            try
            {
                if (!_Rennetor.IsServerRunning(_Ribbon, true))
                {
                    return;
                }
                Microsoft.Office.Interop.Excel.Worksheet sheet = _Active.GetOrAddActiveSheet();
                ranges = _ExcelUtil.GetLinkCells(sheet);

                Debug.WriteLine("Update All");
                _ExcelUtil.SetStatus("Updating");
                int rangesCount = ranges.Length;
                // An exception from UpdateMain leaves the loop with i at the failing cell, and the
                // cells after it are not updated.
                for(i = 0; i < rangesCount; i++)
                { 
                    Debug.WriteLine(i);
                    Debug.WriteLine(ranges[i].get_Address(false, false, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing));
                    _ModelUpdate.UpdateMain(ranges[i]);
                }
                Debug.WriteLine("Done");

            }
            catch (Exception e)
            {
                // Two cases get only the exception message because no cell can be blamed: ranges
                // is null, when the server check, sheet lookup or GetLinkCells failed, or i has
                // passed the end, when the failure came after the loop.
                if (ranges == null || i >= ranges.Length)
                {
                    _Dialog.ShowErrorDialog(e, e.Message);
                    return;
                }
                // Loads the failed cell's comment into the properties helper so GetName and
                // GetKind describe that link.
                _PropertiesUtil.Property = _ExcelUtil.GetComment(ranges[i]);
                // "#0" becomes the link's name and kind, and "#1" becomes the relative A1 address,
                // for example "B4" with no dollar signs. If the key is missing, LocalizeError
                // returns the marked ID, which has no placeholders, so both Replace calls leave it
                // as it is.
                var name = _Localisation.LocalizeError("Error_when_updating")
                            .Replace("#0", _PropertiesUtil.GetName() + ' ' + _PropertiesUtil.GetKind())
                            .Replace("#1",  ranges[i].get_Address(false, false, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing));
                _Dialog.ShowErrorDialog(e, name);
            }
            
            finally
            {
                // Runs on the early server-check return as well, so the status is cleared even
                // when it was never set.
                _ExcelUtil.ClearStatus();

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
