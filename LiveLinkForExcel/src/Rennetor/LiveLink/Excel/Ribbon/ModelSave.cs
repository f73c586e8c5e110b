/*
 * Saves the current model to its own file path. The path is checked against the model library and
 * the file lock. A locked file stops the command with a message, and a path that fails the library
 * check is skipped without saving. Before saving, the plots placed in Excel are removed, the first
 * plot is shown, and the ribbon takes the plot manager's group tag. Errors appear in a dialog. On
 * every exit the status is cleared and the dialog and Excel utility are disposed.
 */
using System;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ModelSave : ICommand
    {        
        private IPlotManager _PlotManager;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly IModelLibraryPathResolver _PathResolver;
        private readonly IFileLockResolver _FileLockResolver;
        private readonly ILocalisationResolver _Localisation;
        private IDialogService _Dialog;
        private IExcelUtil _Excel;
        private readonly IRennetorModelService _RennetorModelService;
        private readonly ILiveLinkRibbon _Ribbon;

        public ModelSave(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IPlotManager plotManager, ILiveLinkRibbon ribbon)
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
            _PathResolver = _Builder.CreateModelLibraryPathResolver();
            _Dialog = _Builder.CreateDialogService();
            _Excel = _Builder.CreateExcelUtil();
            _FileLockResolver = _Builder.CreateFileLockResolver();
        }

        /// <summary>
        /// exists is computed before the lock check but used only after it. A locked file returns
        /// early even when exists is false.
        /// </summary>
        public void Execute()
        {
            try
            {
                var filepath = _RennetorModelService.Model.getFilePath();
                var exists = _PathResolver.CheckModelLibPath(filepath);
                
                if (!_FileLockResolver.IsSaveable(filepath))
                {
                    var msg = _Localisation.Localize("You_cannot_save_a_model_using_that_name_since_it_is_locked_by_another_process");
                    _Dialog.ShowMessageBox(msg, "RENNETOR", MessageBoxButtons.OK);
                    return;
                }
  
                if (exists)
                {
                    // The plots are adjusted before the save, and the ribbon then takes the group
                    // tag the plot manager holds after these changes.
                    _PlotManager.RemoveExcelPlots();
                    _PlotManager.ShowFirstPlot();
                    _Ribbon.PlotGroupTag = _PlotManager.PlotGroupTag;
                    
                    _Excel.SetStatus("Saving");
                    // The Saving status set above is cleared in the finally block, whether save
                    // succeeds or throws.
                    _RennetorModelService.Model.save();
                }
            }
            catch (Exception ex)
            {
                _Dialog.ShowErrorDialog(ex);
            }
            finally
            {
                // ClearStatus runs on every exit, including the locked-file return, where no
                // status was set.
                _Excel.ClearStatus();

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
