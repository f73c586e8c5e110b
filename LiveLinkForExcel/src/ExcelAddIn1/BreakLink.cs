/*
 * Ribbon command that removes live-link named ranges and then live-link comments from the current
 * Excel selection. The constructor builds the dialog, Excel and range services from the service
 * builder. Execute reports any failure through the dialog service, then disposes and clears the
 * dialog and Excel helpers.
 */
using System;
using System.Runtime.InteropServices;

namespace ExcelAddIn1
{
    public class BreakLink : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelRangeUtil _RangeUtil;
        private IDialogService _Dialog;

        public BreakLink(ICommonServiceBuilder commonServiceBuilder)
        {
            if (commonServiceBuilder == null)
                throw new ArgumentNullException("commonServiceBuilder");

            _Builder = commonServiceBuilder;
            _Dialog = _Builder.CreateDialogService();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
        }

        #region Public Interface

        public void Execute()
        {
            try
            {
                // Named ranges are cleared before comments. If this first step throws, the
                // comments are left in place and only the error is shown.
                _RangeUtil.ClearLiveLinkNamedRangesFromActiveSelection();
                _ExcelUtil.ClearLiveLinkCommentsFromActiveSelection();
            }
            catch (COMException com)
            {
                // This COMException clause has to come before the general Exception clause,
                // because C# rejects a catch that follows a broader one.
                _Dialog.ShowErrorDialog(com);
            }
            catch(Exception e)
            {
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
                // The finally block runs on success and on failure, so these helpers are released
                // even after an error dialog has been shown.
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

        #endregion
    }
}
