/*
 * Ribbon command that plots one specific geometry, the one named by the tag given when the command
 * is created, instead of the model's first geometry. Execute sets an Excel status message, runs a
 * GeometryPlotter with the add-in's progress and detail settings, and records the plotter's tag on
 * the ribbon. Errors are shown in a dialog, and finally clears the status and disposes both helper
 * services.
 */
using System;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class PlotGeomDynamic
        : ICommand
    {
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private readonly ILiveLinkRibbon _Ribbon;
        private IExcelUtil _ExcelUtil;
        private IDialogService _Dialog;
        private readonly string _Tag;
        private readonly IExcelAddinSettings _Settings;
        private readonly IRennetorModelService _RennetorModelService;

        public PlotGeomDynamic(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, string controlTag, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null) { throw new ArgumentNullException("ribbonServiceBuilder"); }
            if (rennetorModelService == null) { throw new ArgumentNullException("rennetorModelService"); }
            if (ribbon == null) { throw new ArgumentNullException("ribbon"); }
            // An empty tag is rejected the same way as a null one, with ArgumentNullException in
            // both cases.
            if (string.IsNullOrEmpty(controlTag)) { throw new ArgumentNullException("controlTag"); }
            if (settings == null) { throw new ArgumentNullException("settings"); }

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Tag = controlTag;
            _Settings = settings;
            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Dialog = _Builder.CreateDialogService();
        }

        public void Execute()
        {
            try
            {
                _ExcelUtil.SetStatus("Geometry");
                // The stored tag goes to the plotter unchecked; any exception from building or
                // running the plot is caught below.
                var plot = new GeometryPlotter(_Builder, _RennetorModelService, _Tag, _Settings.ShowProgress, _Settings.GeometryDetail);
                plot.Execute();
                // Reached only when plotting did not throw, so a failed plot leaves the ribbon's
                // tag unchanged.
                _Ribbon.PlotGroupTag = plot.PlotGeomTag;
            }

            catch (System.Exception error)
            {
                _Dialog.ShowErrorDialog(error);
            }

            finally
            {
                // ClearStatus runs before _ExcelUtil is disposed, because clearing the status
                // needs the helper.
                _ExcelUtil.ClearStatus();

                // Clean server-related resources
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }

                // Clean client-related resources
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    // With both helpers disposed and set to null, an instance is used for a single
                    // Execute.
                    _ExcelUtil = null;
                }
            }
        }
    }
}
