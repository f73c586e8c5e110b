/*
 * Ribbon command that lets the user pick parameter link cells on the active sheet and updates the
 * model from each picked cell in turn. Execute collects the sheet's link cells and narrows them to
 * parameter links. It shows a selector built from those links, then calls
 * ModelUpdateUtil.UpdateAndRetrieveValues for each selected range, using the helpers created in
 * the constructor. A failure is reported with the failing cell's name, kind and address once a
 * selection exists. The status text, dialog service and Excel utility are released at the end.
 */
using System;
using System.Diagnostics;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class SolverUpdateSelected : ICommand
    {
        private readonly IRibbonServiceBuilder _Builder;
        private IExcelRangeUtil _ExcelRangeUtil;
        private readonly ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private IDialogService _Dialog;
        private readonly IModelUpdateService _ModelUpdate;
        private readonly IParameterTable _ParameterTable;
        private readonly IPropertiesUtil _PropertiesUtil;
        private readonly IExcelAddinSettings _Settings;

        public SolverUpdateSelected(IRibbonServiceBuilder ribbonServiceBuilder,
                                    IRennetorModelService rennetorModelService,
                                    IExcelAddinSettings settings)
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

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Settings = settings;

            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Dialog = _Builder.CreateDialogService();
            _PropertiesUtil = _Builder.CreatePropertyUtil();
            _Active = _Builder.CreateExcelActive();
            _ExcelRangeUtil = _Builder.CreateExcelRangeUtil();
            _ParameterTable = _Builder.CreateParameterTable();
            // The update service is built from the model and from the Frames and SplitValue
            // settings as read at construction.
            _ModelUpdate = _Builder.CreateModelUpdateService(_RennetorModelService, _Settings.Frames, _Settings.SplitValue);
        }

        public void Execute()
        {
            // paramlinks and i are declared outside the try so the catch can tell whether a
            // selection existed (still null) and which range was being processed.
            Range[] paramlinks = null;
            int i = 0;

            try
            {
                Worksheet w = _Active.GetOrAddActiveSheet();
                Range[] sheetlinks = _ExcelUtil.GetLinkCells(w);
                Range[] parameterlinks = _ExcelUtil.GetParameterLinks(sheetlinks);

                IDefinitionsUpdateSelector selectParameters =
                    _Builder.CreateParameterUpdateSelector(parameterlinks);
                selectParameters.Execute();

                // A cancel returns here, and the finally block still clears the status and
                // disposes the helpers.
                if (!selectParameters.IsSelected)
                {
                    return;
                }
                paramlinks = null;

                paramlinks = selectParameters.SelectedRange;

                Debug.WriteLine("Update Selected");
                _ExcelUtil.SetStatus("Updating");

                int paramlinksLength = paramlinks.Length;
                // Ranges are processed in selection order. An exception leaves the loop, so ranges
                // after the failing one are not updated.
                for (i = 0; i < paramlinksLength; i++)
                {
                    Debug.WriteLine(i);
                    Debug.WriteLine(paramlinks[i].Address[false, false]);
                    ModelUpdateUtil.UpdateAndRetrieveValues(_Builder.Globals.ThisAddIn.Application, paramlinks[i],
                                                            w, _Settings, _ExcelRangeUtil, _Builder, _ParameterTable,
                                                            _ExcelUtil, _Localisation);
                }
                Debug.WriteLine("Done");
            }
            catch (Exception e)
            {
                // Before any selection exists, the raw exception message is shown.
                if (paramlinks == null)
                {
                    _Dialog.ShowErrorDialog(e, e.Message);
                    return;
                }
                // The failing cell's comment is loaded into the properties helper so its name and
                // kind can fill #0. #1 receives the cell address in relative A1 form, for example
                // B3.
                _PropertiesUtil.Property = _ExcelUtil.GetComment(paramlinks[i]);

                string message =
                    _Localisation.LocalizeError("Error_when_updating")
                                 .Replace("#0", string.Format("{0} {1}", _PropertiesUtil.GetName(), _PropertiesUtil.GetKind()))
                                 .Replace("#1", paramlinks[i].Address[false, false]);

                _Dialog.ShowErrorDialog(e, message);
            }
            finally
            {
                // Runs on every exit path, including the cancel return and after an error dialog.
                _ExcelUtil.ClearStatus();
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
            }
        }

    }
}
