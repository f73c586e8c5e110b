/*
 * Lists variables from the RENNETOR model on the active Excel sheet as a Name, Expressions and
 * Description table anchored at the active cell. The constructor gets localisation, dialog, sheet
 * and range helpers from the ribbon service builder. Execute fills a fixed buffer of up to 1000
 * rows, trims it, asks before overwriting, writes headers and rows, then adds cell comments and an
 * optional frame. Its finally block disposes the dialog service and Excel utility and sets them to
 * null, so each instance supports only one Execute call.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Rennetor.LiveLink.Excel.Ribbon;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace Rennetor.LiveLink.Excel.Core
{
    public class GetRennetorVariables : ICommand
    {
        private readonly IExcelAddinSettings _Settings;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly IExcelRangeUtil _RangeUtil;
        private IDialogService _Dialog;
        /// <summary>
        /// When true, only variable names containing "extern" are listed.
        /// </summary>
        private readonly bool _OnlyExtern;
        /// <summary>
        /// Optional tag list; when null, Execute asks the model for all tags.
        /// </summary>
        private readonly string[] _Ta;
        private readonly IRennetorModelService _RennetorModelService;

        public GetRennetorVariables(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService,
                                  bool onlyExtern, IExcelAddinSettings settings, string[] ta = null)
        {
            // ta is not checked and may be null.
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
            _RennetorModelService = rennetorModelService;
            _Builder = ribbonServiceBuilder;
            _OnlyExtern = onlyExtern;
            _Settings = settings;
            _Ta = ta;
            // These helpers are made once here; _ExcelUtil and _Dialog are not readonly because
            // Execute disposes and clears them.
            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Dialog = _Builder.CreateDialogService();
            _Active = _Builder.CreateExcelActive();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
        }

        public void Execute()
        {
            try
            {
                // Used as a case-sensitive substring filter on variable names.
                var toRennetorSpecialCharacters = new[] { "extern" };
                const int amount = 1000;
                // One row per variable, with four columns: name, value, description and the
                // comment text for the name cell.
                var varlist = new string[amount,4];
                var t = _Ta ?? _RennetorModelService.Model.variable().tags();
                var nr = 0;
                for (var j = 0; j < t.Length; j++)
                {
                    // Tags starting with "iexpr" are skipped with all their variables.
                    if (!t[j].StartsWith("iexpr"))
                    {
                        var varnames = _RennetorModelService.Model.variable(t[j]).varnames();
                        foreach (var varname in varnames)
                        {
                            string varname1 = varname;
                            // Only writes debug output and does not affect which names are kept.
                            Debug.WriteLine(toRennetorSpecialCharacters.Any((s) => varname1.Contains(s)));
                            if (_OnlyExtern)
                            {
                                if (!toRennetorSpecialCharacters.Any((s) => varname1.Contains(s)))
                                {
                                    continue;
                                }
                            }
                            varlist[nr, 0] = varname;
                            varlist[nr, 1] = _RennetorModelService.Model.variable(t[j]).get(varname);
                            varlist[nr, 2] = _RennetorModelService.Model.variable(t[j]).descr(varname);
                            // This fourth column is never written to a cell; it becomes the
                            // comment on the row's name cell.
                            varlist[nr, 3] = string.Format("RENNETOR Variable\nscope={0}\ntag={1}\ntype={2}",
                                                           _RennetorModelService.Model.variable(t[j]).scope(), t[j],
                                                           "variable");
                            nr++;
                            // Once 1000 rows are stored, this break and the check after the inner
                            // loop stop both loops, and any remaining variables are left out.
                            if (nr >= amount)
                            {
                                break;
                            }
                        }
                        if (nr >= amount)
                        {
                            break;
                        }
                    }
                }
                // resize var
                var var = new string[nr,4];
                // Copies only the filled rows, so three variables found give a 3 by 4 array.
                for (var j = 0; j < nr; j++)
                    for (var i = 0; i < 4; i++)
                    {
                        var[j, i] = varlist[j, i];
                    }

                var activeSheet = _Active.GetActiveSheet();
                var activeCell = _Active.GetActiveCell();
                if (_Settings.OverWriteCheck)
                {
                    // The checked area includes the header row: nr + 1 rows by 3 columns from the
                    // active cell.
                    var isEmpty = _RangeUtil.IsEmpty(activeCell, var.GetLength(0) + 1, 3);
                    if (!isEmpty)
                    {
                        // Declining the dialog returns before anything is written, and the finally
                        // block still disposes the helpers.
                        if (!_Dialog.ShowOverWriteDialog("RENNETOR"))
                        {
                            return;
                        }
                    }
                }
                var c = activeCell.Column;
                var r = activeCell.Row;
                // Header labels pass through localisation; the row data does not.
                var colnames = new[] { _Localisation.Localize("Name"), _Localisation.Localize("Expressions"), _Localisation.Localize("Description") };
                for (var i = 0; i < colnames.Length; i++)
                {
                    activeSheet.Cells[r, c + i] = colnames[i];
                    if (_Settings.Formatting)
                    {
                        ((Range) activeSheet.Cells[r, c + i]).Font.Bold = true;
                    }
                }
                for (var i = 0; i < var.GetLength(0); i++)
                {
                    for (var j = 0; j < 3; j++)
                    {
                        // Data starts one row below the header, so variable i lands in row r + 1 +
                        // i.
                        activeSheet.Cells[r + 1 + i, c + j] = var[i, j];
                        if (_Settings.Formatting)
                        {
                            ((Range) activeSheet.Cells[r + 1 + i, c + j]).Font.Bold = false;
                        }
                    }
                    // Column 3 of the buffer holds the scope, tag and type text built above.
                    _ExcelUtil.SetCommentModel(activeSheet.Cells[r + 1 + i, c], var[i, 3]);
                }
                // The header's top-left cell gets its own summary comment.
                _ExcelUtil.SetCommentModel(activeCell, "RENNETOR Variables");
                if (_Settings.Frames)
                {
                    // The frame spans the same rows and columns as the overwrite check.
                    _ExcelUtil.SetFrame(activeCell, var.GetLength(0) + 1, 3);
                }
            }
            finally
            {
                // Runs after an exception or an early return as well as after normal completion.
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
