/*
 * Finds something to show in the model's plot window and clears plots stored under the configured
 * mesh tag. ShowFirstPlot uses the first result plot group when the model has result groups and
 * solution data. Otherwise it builds a GeometryPlotter for the first geometry. Either way it
 * records the shown tag in the ribbon's PlotGroupTag, which PlotSettings reads later.
 * RemoveExcelPlots deletes the mesh, dataset and result under that tag. The manager owns the
 * diagnostics service created in its constructor and releases it in Dispose.
 */
using System;
using System.Windows.Forms;
using RallaVik;
using ExcelAddIn1;
using LLutil;
using LLutil.Units;
namespace ExcelAddIn1 {
    public sealed class PlotManager : IPlotManager , System.IDisposable {
        private readonly IExcelAddinSettings _Settings;
        private readonly IConstants _Constants;
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly LLutil.ILocalisationResolver _Localisation;
        /// <summary>
        /// Not readonly, so Dispose can null it after releasing it; a second Dispose call then does
        /// nothing.
        /// </summary>
        private IRennetorDiagnostics _Rennetor;
        private readonly IRennetorModelService _RennetorModelService;
        /// <summary>
        /// Holds the plotter from the most recent geometry fallback in ShowFirstPlot; it stays null
        /// while result groups are being shown.
        /// </summary>
        private IGeometryPlotter _GeometryPlotter;
        public ILiveLinkRibbon Ribbon { get { return _Ribbon; } }
        public PlotManager(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, IExcelAddinSettings settings) {
            if (commonServiceBuilder == null) {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (rennetorModelService == null) {
                throw new ArgumentNullException("rennetorModelService");
            }
            if (ribbon == null) {
                throw new ArgumentNullException("ribbon");
            }
            if (settings == null) {
                throw new ArgumentNullException("settings");
            }
            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Settings = settings;
            // The localisation, diagnostics and constants services are built once here from the
            // builder and reused by every call on this instance.
            _Localisation = _Builder.CreateLocalisationResolver();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Constants = _Builder.CreateConstants();
        }
        public void RemoveExcelPlots() {
            // All three removals use the same tag from _Constants, so the mesh, its dataset and
            // its result group are taken out together.
            _RennetorModelService.Model.mesh().remove(_Constants.MeshTag);
            _RennetorModelService.Model.result().dataset().remove(_Constants.MeshTag);
            _RennetorModelService.Model.result().remove(_Constants.MeshTag);
        }
        public void ShowFirstPlot() {
            try {
                string[] resultTags = _RennetorModelService.Model.result().tags();
                // Both conditions must hold, so a model with result groups but no solution data
                // falls through to the geometry branch. If there are also no geometry tags,
                // nothing is plotted and the ribbon tag keeps its earlier value.
                if (resultTags.Length > 0 && _RennetorModelService.AnySolutionData(true)) {
                    // Only the first result group is used. For tags {"pg1","pg2"}, pg1 is sent to
                    // "window1", titled with its own title, run, and becomes the ribbon's plot
                    // group.
                    _RennetorModelService.Model.result(resultTags[0]).set("window", "window1");
                    string title = _RennetorModelService.Model.result(resultTags[0]).getString("title");
                    _RennetorModelService.Model.result(resultTags[0]).set("windowtitle", title);
                    _RennetorModelService.Model.result(resultTags[0]).run();
                    _Ribbon.PlotGroupTag = resultTags[0];
                } else {
                    string[] geometryTags = _RennetorModelService.Model.geom().tags();
                    if (geometryTags.Length > 0) {
                        _GeometryPlotter = new GeometryPlotter(_Builder, _RennetorModelService, geometryTags[0], _Settings);
                        _GeometryPlotter.Execute();
                        // The ribbon records the tag the plotter reports after Execute, not the
                        // geometry tag passed to its constructor.
                        _Ribbon.PlotGroupTag = _GeometryPlotter.PlotGeomTag;
                    }
                }
            } catch (CsServerException ex) {
                System.Diagnostics.Debug.WriteLine(ex);
                throw;
            }
        }
        public void Dispose() {
            if (_Rennetor != null) {
                ((IDisposable)_Rennetor).Dispose();
                _Rennetor = null;
            }
        }
    }
}
