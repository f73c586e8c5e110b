/*
 * Ribbon command that plots the first mesh of the current model. The constructor checks its three
 * dependencies and asks the builder for a localisation resolver and a dialog service. It also
 * creates a mesh plotter that receives the add-in's progress and language settings. Execute reads
 * the model's mesh tags, plots the first one, and shows any exception in an error dialog. The
 * dialog service is disposed in the finally block, so it serves a single Execute call.
 */
using System;

namespace Rennetor.LiveLink.Excel.Ribbon {
    public class PlotMesh : Core.Interfaces.ICommand {
        private readonly IRibbonServiceBuilder _Builder;
        private readonly Core.Util.ILocalisationResolver _Localisation;
        private readonly Core.Interfaces.IRennetorModelService _RennetorModelService;
        private Core.Interfaces.IDialogService _Dialog;
        private readonly Core.Interfaces.IMeshPlotter _Plotter;
        private readonly IExcelAddinSettings _Settings;
        /// <exception cref="ArgumentNullException"><paramref name="ribbonServiceBuilder"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="rennetorModelService"/> is null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="settings"/> is null.</exception>
        public PlotMesh(IRibbonServiceBuilder ribbonServiceBuilder, Core.Interfaces.IRennetorModelService rennetorModelService, IExcelAddinSettings settings) {
            if(ribbonServiceBuilder == null)
                throw new ArgumentNullException("ribbonServiceBuilder");

            if(rennetorModelService == null)
                throw new ArgumentNullException("rennetorModelService");

            if(settings == null)
                throw new ArgumentNullException("settings");

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Settings = settings;
            _Localisation = _Builder.CreateLocalisationResolver();
            _Dialog = _Builder.CreateDialogService();
            _Plotter = new Core.MeshPlotter(_Builder, _Settings.ShowProgress, _Settings.Language);
        }

        public void Execute() {
            try {
                var meshList = _RennetorModelService.Model.mesh().tags();
                // A model with no mesh returns quietly, without plotting or showing a dialog, and
                // the finally block still disposes the dialog service.
                if(meshList.Length == 0) {
                    return;
                }
                // Only index 0 is used, so any further meshes in the list are ignored by this
                // command.
                var meshTag = meshList[0];
                _Plotter.Plot(_RennetorModelService, meshTag);
            }
            catch(Exception ex) {
                _Dialog.ShowErrorDialog(ex);
            }
            finally {
                // Disposing and clearing the field in finally releases the dialog service even
                // when no error occurred, and leaves _Dialog null for any later call.
                if(_Dialog != null) {
                    _Dialog.Dispose();
                    _Dialog = null;
                }

            }
        }
    }
}
