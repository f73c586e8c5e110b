// PENDING (issue 12): the material_settings command, declared nowhere in the sources. Its members
// are those MaterialDialogController binds (kept out of the build until then); this holds only
// what the command factory creates.
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class MaterialSetting : ICommand
    {
        private readonly IRibbonServiceBuilder _Builder;
        private readonly IRennetorModelService _RennetorModelService;

        public MaterialSetting(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService)
        {
            if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
        }

        public void Execute()
        {
            throw new NotImplementedException("The material settings dialog is not built yet (issue 12).");
        }
    }
}
