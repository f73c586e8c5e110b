/*
 * Ribbon command that plots one specific mesh, chosen by the tag given at construction rather than
 * by looking it up in the model's mesh list. Construction rejects a null or empty tag. It then
 * builds the dialog service and a mesh plotter from the builder, passing in the add-in's progress
 * and language settings. Execute hands the stored tag straight to the plotter, reports any
 * exception through the dialog service, and then disposes that service.
 */
using System;

namespace Rennetor.LiveLink.Excel.Ribbon {
    public class PlotMeshDynamic : Core.Interfaces.ICommand {
        private readonly IRibbonServiceBuilder _Builder;
        private readonly Core.Util.ILocalisationResolver _Localisation;
        private readonly Core.Interfaces.IRennetorModelService _RennetorModelService;
        private readonly Core.Interfaces.IMeshPlotter _Plotter;
        private Core.Interfaces.IDialogService _Dialog;
        /// <summary>
        /// Mesh tag passed to the plotter; it is not checked against the model here, and whatever
        /// the plotter throws for it is caught in Execute and shown in the error dialog.
        /// </summary>
        private readonly string _Tag;
        private readonly IExcelAddinSettings _Settings;

        /// <exception cref="ArgumentNullException"><paramref name="ribbonServiceBuilder"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="rennetorModelService"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="controlTag"/> is null or empty.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="settings"/> is null.</exception>
        public PlotMeshDynamic(IRibbonServiceBuilder ribbonServiceBuilder, Core.Interfaces.IRennetorModelService rennetorModelService, string controlTag, IExcelAddinSettings settings) {
            if(ribbonServiceBuilder == null)
                throw new ArgumentNullException("ribbonServiceBuilder");

            if(rennetorModelService == null)
                throw new ArgumentNullException("rennetorModelService");

            // IsNullOrEmpty also rejects "", which a plain null check would let through, but a
            // whitespace-only tag still passes.
            if(string.IsNullOrEmpty(controlTag))
                throw new ArgumentNullException("controlTag");

            if(settings == null)
                throw new ArgumentNullException("settings");

			_Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Tag = controlTag;
            _Settings = settings;
			_Localisation = _Builder.CreateLocalisationResolver();
            _Dialog = _Builder.CreateDialogService();
			_Plotter = new Core.MeshPlotter(_Builder, _Settings.ShowProgress, _Settings.Language);
		}

        public void Execute() {
            try {
                _Plotter.Plot(_RennetorModelService, _Tag);
            }
            catch(Exception ex) {
                _Dialog.ShowErrorDialog(ex);
            } finally {
                // The dialog service is released after each Execute, so it is available only for
                // that one call's error report.
                if(_Dialog != null) {
                    _Dialog.Dispose();
                    _Dialog = null;
                }
            }
        }
    }
}
