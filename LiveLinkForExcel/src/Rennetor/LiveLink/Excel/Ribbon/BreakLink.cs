/*
 * Ribbon command that removes live-link definitions from the current Excel selection. The
 * constructor takes a dialog service, an Excel utility and a range utility from the builder.
 * Execute clears the live-link named ranges first and then the live-link comments in the
 * selection. Any failure goes to an error dialog instead of being rethrown.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using System.Runtime.InteropServices;
    using Core.Interfaces;

    /// <summary>
    /// model_breaklink - break link
    /// </summary>
    public class BreakLink : ICommand
    {
        private readonly IRibbonServiceBuilder _Builder;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelRangeUtil _RangeUtil;
        private IDialogService _Dialog;

        public BreakLink(IRibbonServiceBuilder ribbonServiceBuilder)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            _Builder = ribbonServiceBuilder;
            _Dialog = _Builder.CreateDialogService();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
        }

        public void Execute()
        {
            try
            {
                // delete definitions
                _RangeUtil.ClearLiveLinkNamedRangesFromActiveSelection();
                _ExcelUtil.ClearLiveLinkCommentsFromActiveSelection();
            }
            catch (COMException comEx)
            {
                // COM errors from Excel interop are caught separately from other exceptions. In
                // both cases the error is shown in a dialog and Execute returns normally.
                _Dialog.ShowErrorDialog(comEx);
            }
            catch (Exception ex)
            {
                _Dialog.ShowErrorDialog(ex);
            }
            finally
            {
                // After one Execute, the dialog service and the Excel utility are disposed and set
                // to null.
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
