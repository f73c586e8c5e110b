/*
 * Saves the loaded model back to its own file. The constructor keeps the model service and plot
 * manager it is given and builds every other helper from the common service builder. Execute
 * checks the server, the model's library path and the file lock, then clears the worksheet plots
 * and calls save. Any exception goes to an error dialog. The finally block clears the Excel status
 * text and disposes the dialog, diagnostics, Excel and plot manager objects, however Execute
 * ended.
 */
using System;
using System.Windows.Forms;
using LLutil;

namespace ExcelAddIn1
{
    public class ModelSave : ICommand
    {
        private IPlotManager _PlotManager;
        private readonly ICommonServiceBuilder _Builder;
        private IRennetorDiagnostics _Rennetor;
        private readonly IPathResolver _PathResolver;
        private readonly IFileLockResolver _FileLockResolver;
        private readonly ILocalisationResolver _Localisation;
        private IDialogService _Dialog;
        private IExcelUtil _Excel;
        private readonly IRennetorModelService _RennetorModelService;

        public ModelSave(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, IPlotManager plotManager)
        {
            if (commonServiceBuilder == null) { throw new ArgumentNullException("commonServiceBuilder"); }
            if (rennetorModelService == null) { throw new ArgumentNullException("rennetorModelService"); }
            if (plotManager == null) { throw new ArgumentNullException("plotManager"); }
            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;

            _PlotManager = plotManager;
            _Localisation = _Builder.CreateLocalisationResolver();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _PathResolver = _Builder.CreatePathResolver();
            _Dialog = _Builder.CreateDialogService();
            _Excel = _Builder.CreateExcelUtil();
            // The lock resolver is built with the model service, and IsSaveable below is then
            // asked without a path.
            _FileLockResolver = _Builder.CreateFileLockResolver(_RennetorModelService);
        }

        public void Execute()
        {
            try
            {
                // When the server check fails, Execute returns early, and the finally block still
                // runs.
                if (!_Rennetor.IsServerRunning(_PlotManager.Ribbon, true)) { return; }
                var currentPath = _RennetorModelService.Model.getFilePath();
                // The path result is computed before the lock test but used only after it. A
                // locked file ends with a message even when the path is bad. A bad path with a
                // free lock ends with nothing saved and no message.
                var pathOk = _PathResolver.CheckModelLibPath(currentPath);
                if (!_FileLockResolver.IsSaveable())
                {
                    var info = _Localisation.Localize("You_cannot_save_a_model_using_that_name_since_it_is_locked_by_another_process");
                    _Dialog.ShowMessageBox(info, "RENNETOR", MessageBoxButtons.OK);
                    return;
                }
                if (pathOk)
                {
                    _PlotManager.RemoveExcelPlots();
                    _PlotManager.ShowFirstPlot();
                    // The status text set here is cleared in the finally block, also when save
                    // throws.
                    _Excel.SetStatus("Saving");
                    _RennetorModelService.Model.save();
                }
            }
            catch (Exception e)
            {
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
                _Excel.ClearStatus();
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }
                if (_Rennetor != null)
                {
                    _Rennetor.Dispose();
                    _Rennetor = null;
                }
                if (_Excel != null)
                {
                    _Excel.Dispose();
                    _Excel = null;
                }
                if (_PlotManager != null)
                {
                    _PlotManager.Dispose();
                    _PlotManager = null;
                }
            }
        }
    }
}
