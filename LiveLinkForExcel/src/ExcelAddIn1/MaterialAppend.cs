/*
 * Runs MaterialUtil.MaterialCreate with its flag set to true. The MaterialUtil is built in the
 * constructor from the builder, model service and ribbon, and it is disposed once creation
 * finishes or throws.
 */
using System;
using LLutil;
using Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public class MaterialAppend : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private IMaterialUtil _MaterialUtil;
        private readonly IRennetorModelService _RennetorModelService;

        #region Controller Implementation

        public MaterialAppend(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon)
        {
            if (commonServiceBuilder == null) throw new ArgumentNullException("commonServiceBuilder");
            if (ribbon == null) throw new ArgumentNullException("ribbon");
            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;

            _MaterialUtil = new MaterialUtil(_Builder, _RennetorModelService, _Ribbon);
        }

        #endregion

        public void Execute()
        {
            try
            {
                _MaterialUtil.MaterialCreate(true);
            }
            finally
            {
                // Disposal clears the field, so each instance supports a single Execute; a second
                // call would reach MaterialCreate through a null reference.
                if (_MaterialUtil != null)
                {
                    _MaterialUtil.Dispose();
                    _MaterialUtil = null;
                }
            }
        }

    }
}
