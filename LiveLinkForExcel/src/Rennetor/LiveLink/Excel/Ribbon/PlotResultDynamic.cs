/*
 * Ribbon command that renders one result plot group, identified by the tag given at construction.
 * Execute first points the plot group at "window1" and copies the group's title into the window
 * title. It then runs the group and records the tag both on itself and on the ribbon as the
 * current plot group. Errors are only written to debug output, and no dialog is shown to the user.
 */
using System;

namespace Rennetor.LiveLink.Excel.Ribbon {
    public class PlotResultDynamic : Core.Interfaces.ICommand {
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly string _Tag;
        private readonly Core.Interfaces.IRennetorModelService _RennetorModelService;

        /// <exception cref="ArgumentNullException"><paramref name="ribbonServiceBuilder"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="rennetorModelService"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="ribbon"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="controlTag"/> is null or empty.</exception>
        public PlotResultDynamic(IRibbonServiceBuilder ribbonServiceBuilder, Core.Interfaces.IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, string controlTag) {
            if(ribbonServiceBuilder == null)
                throw new ArgumentNullException("ribbonServiceBuilder");

            if(rennetorModelService == null)
                throw new ArgumentNullException("rennetorModelService");

            if(ribbon == null)
                throw new ArgumentNullException("ribbon");

            if(string.IsNullOrEmpty(controlTag))
                throw new ArgumentNullException("controlTag");

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Tag = controlTag;
        }

        /// <summary>
        /// Stays null until an Execute call gets through run(); from then on it holds the
        /// constructor's controlTag.
        /// </summary>
        public string PlotGroupTag { get; private set; }

        public void Execute() {
            try {
                // The window and window title are set before run(), so the run is done with them
                // in place.
                _RennetorModelService.Model.result(_Tag).set("window", "window1");
                var title = _RennetorModelService.Model.result(_Tag).getString("title");
                _RennetorModelService.Model.result(_Tag).set("windowtitle", title);

                _RennetorModelService.Model.result(_Tag).run();
                // Reached only if run() did not throw, so a failed run leaves both this property
                // and the ribbon's PlotGroupTag unchanged.
                PlotGroupTag = _Tag;
                _Ribbon.PlotGroupTag = _Tag;
            }
            catch(RallaVik.CsServerException ex) {
                System.Diagnostics.Debug.WriteLine($"PlotResultDynamic threw a CsServerException: {ex.MessageResource} : {ex.Message}");
            }
            catch(Exception ex) {
                System.Diagnostics.Debug.WriteLine(ex.ToString());
            }
        }
    }
}
