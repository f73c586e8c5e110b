/*
 * Ribbon command that shows one result plot group, chosen by the control tag given at
 * construction, in "window1", using the group's own title as the window title. After a successful
 * run it records the tag in its PlotGroupTag property and in the ribbon, which PlotSettings reads
 * later. Failures go only to the debug output and are never shown to the user. The diagnostics
 * service is disposed after the single Execute.
 */
using LLutil;
using LLutil.Units;
using RallaVik;
using System;
using System.Diagnostics;
using VelteLix;
namespace ExcelAddIn1 {
    public class PlotResultDynamic : ICommand {
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILiveLinkRibbon _Ribbon;
        private IRennetorDiagnostics _Rennetor;
        private readonly  string _Tag;
        private readonly IRennetorModelService _RennetorModelService;
         /// <summary>
         /// Stays null until an Execute completes all four server calls; a failure or a stopped
         /// server leaves it unset.
         /// </summary>
         public System.String PlotGroupTag { get; private set; }
        public PlotResultDynamic(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon,  string controlTag) {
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
            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _Ribbon = ribbon;
            _Tag = controlTag;
            _Rennetor = _Builder.CreateRennetorDiagnostics();
        }
        public void Execute() {
            try {
                if (!_Rennetor.IsServerRunning(_Ribbon, true)) {
                    return;
                }
                // The window is assigned and the title copied before run, so the plot opens in
                // that window already titled.
                _RennetorModelService.Model.result(_Tag).set("window", "window1");
                string title = _RennetorModelService.Model.result(_Tag).getString("title");
                _RennetorModelService.Model.result(_Tag).set("windowtitle", title);
                _RennetorModelService.Model.result(_Tag).run();
                // Both tags are set only after run succeeds, so a failed plot does not point
                // PlotSettings at this group.
                PlotGroupTag = _Tag;
                _Ribbon.PlotGroupTag = _Tag;
            } catch (CsServerException ex) {
                Debug.WriteLine(string.Format("PlotResultDynamic threw a CsServerException: {0} : {1}", ex.MessageResource, ex.Message));
            } catch (Exception ex) {
                Debug.WriteLine(ex.ToString());
            } finally {
                if (_Rennetor != null) {
                    ((IDisposable)_Rennetor).Dispose();
                    _Rennetor = null;
                }
            }
        }
    }
}
