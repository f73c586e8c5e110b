/*
 * Ribbon command that plots one named mesh, given by the control tag supplied at construction,
 * through a MeshPlotter. It follows the same flow as PlotMesh: check the server, plot, and report
 * any exception in an error dialog. It then disposes the dialog and diagnostics services, so the
 * instance is usable for one Execute only.
 */
using LLutil;
using LLutil.Units;
using System;
namespace ExcelAddIn1 {
    public class PlotMeshDynamic : ICommand {
        private readonly ICommonServiceBuilder _Builder;
        private readonly LLutil.ILocalisationResolver _Localisation;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILiveLinkRibbon _Ribbon;
        private IRennetorDiagnostics _Rennetor;
        private readonly IMeshPlotter _Plotter;
        private IDialogService _Dialog;
        /// <summary>
        /// The mesh tag to plot. The constructor rejects both null and empty strings, reporting
        /// each as ArgumentNullException.
        /// </summary>
        private readonly  string _Tag;
        private readonly IExcelAddinSettings _Settings;
        public PlotMeshDynamic(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon,  string controlTag, IExcelAddinSettings settings) {
            if (commonServiceBuilder == null) {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (rennetorModelService == null) {
                throw new ArgumentNullException("rennetorModelService");
            }
            if (ribbon == null) {
                throw new ArgumentNullException("ribbon");
            }
            if (string.IsNullOrEmpty(controlTag)) {
                throw new ArgumentNullException("controlTag");
            }
            if (settings == null) {
                throw new ArgumentNullException("settings");
            }
            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Tag = controlTag;
            _Settings = settings;
            _Localisation = _Builder.CreateLocalisationResolver();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
            _Plotter = new MeshPlotter(_Builder, _Settings);
        }
        public void Execute() {
            try {
                // Unlike PlotMesh, this does not check that the tag exists in the model. An
                // unknown tag surfaces as whatever exception the plotter raises, and the catch
                // below turns that into a dialog.
                if (!_Rennetor.IsServerRunning(_Ribbon, true)) {
                    return;
                }
                _Plotter.Plot(_RennetorModelService, _Tag);
            } catch (Exception ex) {
                _Dialog.ShowErrorDialog(ex);
            } finally {
                // Disposed and nulled whether the plot succeeded, returned early or failed.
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
