/*
 * Ribbon command that opens the local help file named in the constants object, through a
 * DocumentationService built from the same core service builder.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Services;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class DocumentationOpen : ICommand
    {
        private readonly IConstants _Constants;
        private readonly ICoreServiceBuilder _Builder;

        public DocumentationOpen(ICoreServiceBuilder commonServiceBuilder)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            _Builder = commonServiceBuilder;

            // The constants object is created once and reused across runs. A new
            // DocumentationService is created on each Execute.
            _Constants = _Builder.CreateConstants();
        }

        public void Execute()
        {
            var d = new DocumentationService(_Builder);
            d.OpenLocalDocumentation(_Constants.RennetorHelpdeskHelpFile);
        }
    }
}
