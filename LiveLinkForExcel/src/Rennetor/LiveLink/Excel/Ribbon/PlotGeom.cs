/*
 * Ribbon command that plots the model's first geometry. It reads the geometry tags from the model
 * service and passes the first one, with the add-in's progress and detail settings, to a
 * GeometryPlotter. It then stores the plotter's resulting tag on the ribbon. The Excel helper and
 * dialog service are created in the constructor and disposed at the end of Execute on every path,
 * so their lifetime covers a single run.
 */
using System;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using VelteLix;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class PlotGeom
        : ICommand
    {
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly ILocalisationResolver _Localisation;
        private IDialogService _Dialog;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelAddinSettings _Settings;
        private readonly IRennetorModelService _RennetorModelService;

        public PlotGeom(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null) { throw new ArgumentNullException("ribbonServiceBuilder"); }
            if (rennetorModelService == null) { throw new ArgumentNullException("rennetorModelService"); }
            if (ribbon == null) { throw new ArgumentNullException("ribbon"); }
            if (settings == null) { throw new ArgumentNullException("settings"); }
            
            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;
            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Dialog = _Builder.CreateDialogService();
        }

        public void Execute()
        {
            try
            {
                // Get the first tag (if there is one) and proceed
                string[] tags = _RennetorModelService.Model.geom().tags();
                // With no geometry the command plots nothing, but the return still passes through
                // finally, which clears the status and disposes the services.
                if (tags.Length == 0) return;
                string firstTag = tags[0];
                {
                    // The status is set only after a tag is found, yet ClearStatus in finally runs
                    // on every path.
                    _ExcelUtil.SetStatus("Geometry");
                    var plot = new GeometryPlotter(_Builder, _RennetorModelService, firstTag, _Settings.ShowProgress, _Settings.GeometryDetail);
                    plot.Execute();
                    // Runs only if plotting finished without throwing, so on failure the ribbon
                    // keeps its previous plot tag.
                    _Ribbon.PlotGroupTag = plot.PlotGeomTag;
                }
            }

            catch (System.Exception error)
            {
                // Any exception, including one raised while reading the tags, is shown in an error
                // dialog instead of reaching the ribbon caller.
                _Dialog.ShowErrorDialog(error);
            }

            finally
            {
                _ExcelUtil.ClearStatus();

                // Clean server-related resources
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    // Setting the field to null after Dispose keeps the null checks from disposing
                    // the same service twice.
                    _Dialog = null;
                }

                // Clean client-related resources
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }
        }
    }
}
