/*
 * Runs MaterialUtil.MaterialCreate with its flag set to false, unlike MaterialAppend, which passes
 * true. The MaterialUtil is built in the constructor from the builder, model service and ribbon,
 * and it is disposed whether creation finishes or throws.
 */
using System;
using LLutil;
using Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public class MaterialNew : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private IMaterialUtil _MaterialUtil;
        private readonly IRennetorModelService _RennetorModelService;

        #region Controller Implementation

        public MaterialNew(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon)
        {
            if (commonServiceBuilder == null) throw new ArgumentNullException("commonServiceBuilder");
            if (ribbon == null) throw new ArgumentNullException("ribbon");
            _Builder = commonServiceBuilder;
            _Ribbon = ribbon;
            _RennetorModelService = rennetorModelService;
            _MaterialUtil = new MaterialUtil(_Builder, _RennetorModelService, _Ribbon);
        }

        #endregion

        public void Execute()
        {
            try
            {
                _MaterialUtil.MaterialCreate(false);
            }
            finally
            {
                // Because the field is nulled after disposal, only the first Execute on an
                // instance does any work; later calls fail on the null utility.
                if (_MaterialUtil != null)
                {
                    _MaterialUtil.Dispose();
                    _MaterialUtil = null;
                }
            }
        }

    }
}
