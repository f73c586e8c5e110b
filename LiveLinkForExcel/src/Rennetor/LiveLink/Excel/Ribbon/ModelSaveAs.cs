/*
 * Saves the current model under a file name the user picks and moves the file lock from the old
 * path to the new one. Result reports the outcome: Cancelled when the dialog is dismissed,
 * SaveAsFailed when the chosen file is locked or an exception is caught, and Saved after a save. A
 * name that fails the model library check leaves Result at Init, and nothing is saved. Excel plots
 * are removed before saving and the first plot is shown again afterwards. The sheet's file name
 * comment is then updated to the new path.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ModelSaveAs : ICommand
    {
        /// <summary>
        /// Init is set at the start of each Execute. It remains when the chosen path fails the
        /// library check.
        /// </summary>
        public enum SaveAsExecuteResult
        {
            Init,
            Cancelled,
            SaveAsFailed,
            Saved
        };
        
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private IPlotManager _PlotManager;
        private IExcelUtil _Excel;
        private readonly IModelLibraryPathResolver _PathResolver;
        private readonly IFileLockResolver _FileLockResolver;
        private IDialogService _Dialog;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILiveLinkRibbon _Ribbon;
        
        public SaveAsExecuteResult Result { get; set; }

        public ModelSaveAs(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IPlotManager plotManager, ILiveLinkRibbon ribbon)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("rennetorModelService");
            }

            if (plotManager == null)
            {
                throw new ArgumentNullException("plotManager");
            }

            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }

            _Builder = ribbonServiceBuilder;
            _RennetorModelService = rennetorModelService;
            _PlotManager = plotManager;
            _Ribbon = ribbon;
            _Localisation = _Builder.CreateLocalisationResolver();
            _Dialog = _Builder.CreateDialogService();
            _PathResolver = _Builder.CreateModelLibraryPathResolver();
            _FileLockResolver = _Builder.CreateFileLockResolver();
            _Excel = _Builder.CreateExcelUtil();
        }

        public void Execute()
        {
            try
            {
                Result = SaveAsExecuteResult.Init;

                var filepath = _RennetorModelService.Model.getFilePath();
                var title = _Localisation.LocalizeAndCapitalize("RENNETOR_Multiphysics_model_file", false);
                // The filter uses the description|pattern form, so only .mph files are offered.
                // For a title of Model file, the filter is Model file|*.mph.
                var filetype = string.Format("{0}|*.mph", title);
                var dialogtitle = _Localisation.LocalizeAndCapitalize("Save_model_to_file", false);

                // The return of this call is not used. The result of the call with no arguments
                // below decides whether to continue.
                _Dialog.ShowSaveFileDialog(dialogtitle, filetype);

                if (_Dialog.ShowSaveFileDialog() != DialogResult.OK)
                {
                    Result = SaveAsExecuteResult.Cancelled;
                    return;
                }

                string filename = _Dialog.FileName;
                // exists is computed first, but the lock check runs before it is used.
                var exists = _PathResolver.CheckModelLibPath(filename);

                Debug.WriteLine(string.Format("filename: {0}", filename));

                if (!_FileLockResolver.IsSaveable(filename))
                {
                    var msg = _Localisation.Localize("You_cannot_save_a_model_using_that_name_since_it_is_locked_by_another_process");
                    _Dialog.ShowMessageBox(msg, "RENNETOR", MessageBoxButtons.OK);
                    Result = SaveAsExecuteResult.SaveAsFailed;
                    
                    return;
                }

                if (exists)
                {
                    // Plots in Excel are removed before save(filename) and the first plot is shown
                    // after it. The ribbon then takes the plot manager's group tag.
                    _PlotManager.RemoveExcelPlots();
                    _RennetorModelService.Model.save(filename);
                    _PlotManager.ShowFirstPlot();
                    _Ribbon.PlotGroupTag = _PlotManager.PlotGroupTag;
                    
                    // The lock on the new file is taken before the old one is released, so for a
                    // moment both are held; saving under the same name keeps its lock.
                    _FileLockResolver.AcquireLock(filename);
                    // The comparison ignores case, so c:\models\a.mph and C:\Models\A.MPH count as
                    // the same file and its lock is kept.
                    if (!string.Equals(filename, filepath, StringComparison.OrdinalIgnoreCase))
                    {
                        _FileLockResolver.ReleaseLock(filepath);
                    }

                    // The sheet's file name comment is updated to point to the new file.
                    _Excel.UpdateFileNameComment(filename);

                    Result = SaveAsExecuteResult.Saved;
                }
            }
            catch (Exception ex)
            {
                // An exception at any step sets SaveAsFailed, including one thrown after the model
                // was written.
                Result = SaveAsExecuteResult.SaveAsFailed;

                _Dialog.ShowErrorDialog(ex);
            }
            finally
            {
                // Only the dialog and the Excel utility are disposed here. No status is cleared,
                // because Save As never sets one.
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }

              
                if (_Excel != null)
                {
                    _Excel.Dispose();
                    _Excel = null;
                }
            }
        }
    }
}
