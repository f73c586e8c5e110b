/*
 * Ribbon command that opens the add-in's local HTML help at its index page. The constants are
 * resolved once in the constructor, and each Execute creates a new DocumentationService.
 */
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Services;
using System;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class HelpOpen : ICommand
    {
        private readonly IConstants _Constants;

        private readonly ICoreServiceBuilder _Builder;

        public HelpOpen(ICoreServiceBuilder commonServiceBuilder)
        {
            if (commonServiceBuilder == null) throw new ArgumentNullException("commonServiceBuilder");
            _Builder = commonServiceBuilder;
            _Constants = _Builder.CreateConstants();
        }

        public void Execute()
        {
            var ds = new DocumentationService(_Builder);
            ds.OpenLocalDocumentation(_Constants.LiveLinkForExcelHtmlHelpIndex);
        }
    }
}
