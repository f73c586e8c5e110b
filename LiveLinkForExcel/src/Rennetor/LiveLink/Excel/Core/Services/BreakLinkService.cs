/*
 * Removes LiveLink markers from an Excel range for COM callers: ClearComment removes its LiveLink
 * cell comments, and ClearNamedRange removes its LiveLink named ranges. Both delegate to helpers
 * that the constructor creates once from the builder and that every later call reuses.
 */
using System;
using System.Runtime.InteropServices;

using Rennetor.LiveLink.Excel.Core.Interfaces;

using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Core.Services
{
    [ComVisible(true)]
    [Guid("AFC6FC41-3283-40CF-B86C-0F9CCCCD6640")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BreakLinkService : IBreakLinkService
    {
        private ICoreServiceBuilder _Builder;
        private IExcelRangeUtilCore _RangeUtil;
        private IExcelUtilCore _ExcelUtil;

        public BreakLinkService (ICoreServiceBuilder builder)
        {
            // Checked up front because the builder is used right away to create the helpers.
            if (builder == null)
            {
                throw new ArgumentNullException("builder");
            }

            _Builder = builder;

            _RangeUtil = _Builder.CreateExcelRangeUtilCore();
            _ExcelUtil = _Builder.CreateExcelUtilCore();
        }

        #region Implementation of IBreakLinkService

        public void ClearComment(Range range)
        {
            _ExcelUtil.ClearLiveLinkComments(range);
        }

        public void ClearNamedRange(Range range)
        {
            _RangeUtil.ClearLiveLinkNamedRanges(range);
        }
        #endregion
    }
}
