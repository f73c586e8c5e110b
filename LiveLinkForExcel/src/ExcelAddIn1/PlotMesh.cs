/*
 * Ribbon command that plots the model's first mesh through a MeshPlotter. Execute checks that the
 * server is running, picks the first mesh tag and hands it to the plotter. Any exception is shown
 * in an error dialog. The dialog and diagnostics services are disposed in every case, so each
 * instance is good for one Execute call.
 */
using System;
using LLutil;
using LLutil.Units;
namespace ExcelAddIn1 {
    public class PlotMesh : ICommand {
        private readonly ICommonServiceBuilder _Builder;
        private readonly LLutil.ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILiveLinkRibbon _Ribbon;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        private readonly IMeshPlotter _Plotter;
        private readonly IExcelAddinSettings _Settings;
        public PlotMesh(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, IExcelAddinSettings settings) {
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
            _Localisation = _Builder.CreateLocalisationResolver();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
            _Plotter = new MeshPlotter(_Builder, _Settings);
        }
        public void Execute() {
            try {
                // IsServerRunning is given the ribbon and true. When it returns false the command
                // ends without plotting, but the finally block still disposes the services.
                if (!_Rennetor.IsServerRunning(_Ribbon, true)) {
                    return;
                }
                string[] meshTags = _RennetorModelService.Model.mesh().tags();
                // A model with no meshes makes this a silent no-op; with several meshes, only
                // meshTags[0] is plotted.
                if (meshTags.Length == 0) {
                    return;
                }
                _Plotter.Plot(_RennetorModelService, meshTags[0]);
            } catch (Exception ex) {
                _Dialog.ShowErrorDialog(ex);
            } finally {
                // The fields are nulled after disposal, so a later Execute on this instance would
                // reach the nulled _Rennetor and _Dialog.
                if (_Dialog != null) {
                    ((IDisposable)_Dialog).Dispose();
                    _Dialog = null;
                }
                if (_Rennetor != null) {
                    ((IDisposable)_Rennetor).Dispose();
                    _Rennetor = null;
                }
            }
        }
    }
}
