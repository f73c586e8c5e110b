/*
 * Creates the LiveLink services and model objects for COM callers. Each instance creates one
 * CoreServiceBuilder and hands that same builder to every service that needs one. Model-based
 * objects are built directly from the model or wrapper passed in.
 */
using System;
using System.Runtime.InteropServices;

using Rennetor.LiveLink.Excel.Core.Interfaces;

using VelteLix;

using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Core.Services
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("E67FFA66-7520-45B9-926C-A595B3D2E1AE")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ComServiceBuilder
    {
        private readonly ICoreServiceBuilder _Builder;

        public ComServiceBuilder()
        {
            // Services made by one ComServiceBuilder share this builder; a second
            // ComServiceBuilder gets its own.
            _Builder = new CoreServiceBuilder();
        }

        public DocumentationService CreateDocumentationService()
        {
            return new DocumentationService(_Builder);
        }

        public BreakLinkService CreateBreakLinkService()
        {
            return new BreakLinkService(_Builder);
        }

        /// <summary>
        /// Needs no builder; the wrapper is built from the raw model alone.
        /// </summary>
        public RennetorModelService CreateRennetorModelService(Model model)
        {
            return new RennetorModelService(model);
        }

        public ExportGraphicsFeature CreateExportGraphicsFeature(RennetorModelService rennetorModelService, String fileName, String tag)
        {
            return new ExportGraphicsFeature(rennetorModelService, fileName, tag);
        }

        public GraphicsExtractor CreateGraphicsExtractor(RennetorModelService rennetorModelService, String tag)
        {
            return new GraphicsExtractor(rennetorModelService, tag);
        }

        public ModelUpdateService CreateModelUpdateService( 
            RennetorModelService rennetorModelService, Boolean setFrames, Boolean splitValue)
        {
            // Of the model-based factories, only this one also receives the shared builder.
            return new ModelUpdateService(_Builder, rennetorModelService, setFrames, splitValue);
        }

        public ResultsActionCore CreateResultsAction()
        {
            return new ResultsActionCore();
        }
    }
}
