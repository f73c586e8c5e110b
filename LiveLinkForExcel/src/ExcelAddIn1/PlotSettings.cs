/*
 * Ribbon command that lets the user choose which solution a plot group shows and then redraws it.
 * The group tag is read from the ribbon when the command is constructed. Execute opens a plot
 * group selector for that tag; if the user makes a selection, it writes the chosen outer solution
 * and solution numbers into the group and reruns it. Server errors are shown as localised messages
 * and other errors as generic error dialogs. The dialog and diagnostics services are disposed
 * after the single Execute.
 */
using System;
using LLutil;
using LLutil.Units;
using RallaVik;
using System.Diagnostics;
namespace ExcelAddIn1 {
    public class PlotSettings : ICommand {
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private IRennetorDiagnostics _Rennetor;
        private IDialogService _Dialog;
        /// <summary>
        /// Snapshot of the ribbon's tag at construction time, so a plot shown after this command
        /// was built is not picked up.
        /// </summary>
        private readonly System.String _PlotGroupTag;
        private IPlotGroupSelector _PlotGroupSelector;
        private readonly IRennetorModelService _RennetorModelService;
            private readonly LLutil.ILocalisationResolver _Localisation;
        public PlotSettings(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon) {
            if (commonServiceBuilder == null) {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (rennetorModelService == null) {
                throw new ArgumentNullException("rennetorModelService");
            }
            if (ribbon == null) {
                throw new ArgumentNullException("ribbon");
            }
            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _PlotGroupTag = _Ribbon.PlotGroupTag;
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
            _Localisation = _Builder.CreateLocalisationResolver();
        }
        public void Execute() {
            try {
                // Checked before the server, so a null, empty or blank tag (no plot group shown
                // yet) ends the command quietly.
                if (string.IsNullOrWhiteSpace(_PlotGroupTag)) {
                    return;
                }
                if (!_Rennetor.IsServerRunning(_Ribbon, true)) {
                    return;
                }
                _PlotGroupSelector = _Builder.CreatePlotGroupSelector(_RennetorModelService, _PlotGroupTag);
                _PlotGroupSelector.Execute();
                // When nothing is selected, no model setting changes and the plot is not rerun.
                if (_PlotGroupSelector.IsSelected) {
                    Debug.WriteLine(string.Format("paramidx: {0}", _PlotGroupSelector.ParametersSelected));
                    Debug.WriteLine(string.Format("pidx: {0}", _PlotGroupSelector.PlotTypeSelected));
                    // Sol.Length decides whether outersolnum is set, so the selector's Execute
                    // must have filled Sol.
                    Debug.Assert(_PlotGroupSelector.Sol != null, "_PlotGroupSelector.Sol != null");
                    SetSelectedParameter(_PlotGroupSelector.Sol.Length, _PlotGroupSelector.ParametersSelected, _RennetorModelService, _PlotGroupTag);
                    SetSolnum(_PlotGroupSelector.PlotTypeLabel, _PlotGroupSelector.PlotTypeSelected, _RennetorModelService, _PlotGroupTag);
                    RefreshPlot(_RennetorModelService, _PlotGroupTag);
                }
            } catch (CsServerException ex) {
                Debug.WriteLine(string.Format("PlotSettings threw a CsServerException: {0} : {1}", ex.MessageResource, ex.Message));
                // The resource key from the server error is turned into a localised message for
                // the dialog instead of showing the raw exception.
                string message = _Localisation.LocalizeError(ex.MessageResource);
                _Dialog.ShowErrorDialog(message);
            } catch (Exception ex) {
                _Dialog.ShowErrorDialog(ex);
            } finally {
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
        /// <summary>
        /// Runs the group, copies its title into the window title, then runs it again. The title is
        /// therefore read only after a run has applied the new solution settings.
        /// </summary>
        private void RefreshPlot(IRennetorModelService rennetorModelService, string plotGroupTag) {
            rennetorModelService.Model.result(plotGroupTag).run();
            string title = rennetorModelService.Model.result(plotGroupTag).getString("title");
            rennetorModelService.Model.result(plotGroupTag).set("windowtitle", title);
            rennetorModelService.Model.result(plotGroupTag).run();
        }
        /// <summary>
        /// Selector indexes are zero-based and the model's solnum is one-based, so selected 0 sets
        /// solnum 1. Stationary plots and negative selections leave solnum unchanged.
        /// </summary>
        private void SetSolnum(string plotType, int selected, IRennetorModelService rennetorModelService, string plotGroupTag) {
            if (plotType != "Stationary" && selected >= 0) {
                rennetorModelService.Model.result(plotGroupTag).set("solnum", selected + 1);
            }
        }
        /// <summary>
        /// outersolnum is set only when the selector reports more than one solution. For example,
        /// solLength 3 with selected 2 sets outersolnum 3, while solLength 1 leaves it unchanged.
        /// </summary>
        private void SetSelectedParameter(int solLength, int selected, IRennetorModelService rennetorModelService, string plotGroupTag) {
            if (solLength > 1 && selected >= 0) {
                rennetorModelService.Model.result(plotGroupTag).set("outersolnum", selected + 1);
            }
        }
    }
}
