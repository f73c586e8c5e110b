/*
 * Saves the loaded model under a file name the user picks, then moves the file lock and the
 * workbook's file-name note to that name. Execute checks the server, the current model path and
 * the lock, and opens a save dialog filtered to .mph files. Only when the path check passed does
 * it remove the worksheet plots, save to the chosen name and show the first plot again. The
 * previous path is read before saving, so its lock can be released afterwards. Errors go to an
 * error dialog, and the finally block disposes the dialog, diagnostics, Excel and plot manager
 * objects on every exit.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using LLutil;

namespace ExcelAddIn1
{
    public class ModelSaveAs : ICommand
    {
        private readonly ICommonServiceBuilder _Builder;
        private readonly LLutil.ILocalisationResolver _Localisation;
        private IPlotManager         _PlotManager;
        private IRennetorDiagnostics   _Rennetor;
        private IExcelUtil           _Excel;
        private readonly IPathResolver           _PathResolver;
        private readonly IFileLockResolver       _FileLockResolver;
        private IDialogService       _Dialog;
        private readonly IRennetorModelService _RennetorModelService;      


        public ModelSaveAs(ICommonServiceBuilder commonServiceBuilder, IRennetorModelService rennetorModelService, IPlotManager plotManager)
        {
            if (commonServiceBuilder == null) { throw new ArgumentNullException("commonServiceBuilder"); }
            if (rennetorModelService == null) { throw new ArgumentNullException("rennetorModelService"); }
            if (plotManager == null) { throw new ArgumentNullException("plotManager"); }
            _Builder = commonServiceBuilder;
            _RennetorModelService = rennetorModelService;

            _PlotManager = plotManager;
            _Localisation = _Builder.CreateLocalisationResolver();
            _Rennetor = _Builder.CreateRennetorDiagnostics();
            _Dialog = _Builder.CreateDialogService();
            _PathResolver = _Builder.CreatePathResolver();
            _FileLockResolver = _Builder.CreateFileLockResolver(_RennetorModelService);
            _Excel = _Builder.CreateExcelUtil();
        }

        public void Execute()
        {
            try
            {
                if (!_Rennetor.IsServerRunning(_PlotManager.Ribbon, true)) { return; }
                var currentPath = _RennetorModelService.Model.getFilePath();
                var pathOk = _PathResolver.CheckModelLibPath(currentPath);
                var modelFileText = _Localisation.LocalizeAndCapitalize("RENNETOR_Multiphysics_model_file", false);
                // Builds a WinForms filter of the form description|pattern; with a localized text
                // of Model file the result is Model file|*.mph.
                var filter = String.Format(CultureInfo.InvariantCulture, "{0}|*.mph", modelFileText);
                var dlgTitle = _Localisation.LocalizeAndCapitalize("Save_model_to_file", false);
                _Dialog.ShowSaveFileDialog(dlgTitle, filter);
                // Cancelling or closing the dialog returns without saving; the chosen name is read
                // only after an OK result.
                if (_Dialog.ShowSaveFileDialog() != DialogResult.OK) { return; }
                var filename = _Dialog.FileName;
                Debug.WriteLine(String.Format("filename: {0}", filename));
                if (!_FileLockResolver.IsSaveable())
                {
                    var info = _Localisation.Localize("You_cannot_save_a_model_using_that_name_since_it_is_locked_by_another_process");
                    _Dialog.ShowMessageBox(info, "RENNETOR", MessageBoxButtons.OK);
                    return;
                }
                // When the path check failed, the chosen file name is not used, and nothing is
                // saved or shown to the user.
                if (pathOk)
                {
                    _PlotManager.RemoveExcelPlots();
                    _RennetorModelService.Model.save(filename);
                    _PlotManager.ShowFirstPlot();
                    // The lock on the new file is taken before the old one is dropped.
                    _FileLockResolver.AcquireLock(filename);
                    // The comparison ignores case, so C:\Models\a.mph and c:\models\A.MPH count as
                    // the same file, and the lock just taken is not released.
                    if (!String.Equals(filename, currentPath, StringComparison.OrdinalIgnoreCase))
                    {
                        _FileLockResolver.ReleaseLock(currentPath);
                    }
                    _Excel.UpdateFileNameComment(filename);
                }
            }
            catch (Exception e)
            {
                _Dialog.ShowErrorDialog(e);
            }
            finally
            {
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
