/*
 * Runs the open-model command: it finds the model file, makes sure the server is running, loads
 * and registers the model, and attaches its preview image to the current model. The file name
 * comes from a model cell comment on the sheet when one is found. Otherwise the user is asked for
 * a file, after confirming an overwrite if the area at the active cell is not empty. ModelLoader
 * writes the labels and reports their position, which ModelImageLoader uses to place the picture.
 * Errors are shown in a dialog, and a lost server connection marks the add-in as disconnected.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using System.Diagnostics;

    using Rennetor.LiveLink.Excel.Core;
    using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

    using Excel = Microsoft.Office.Interop.Excel;

    public class ModelOpen : ICommand      
    {        
        private readonly IExcelAddinGlobals _Globals;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private IRennetorServerService _RennetorServerService;
        private IDialogService _Dialog;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly IExcelRangeUtil _RangeUtil;
        private readonly IModelUtil _ModelUtil;
        private readonly IFileNameCommentResolver _FileNameCommentResolver;
        private readonly IModelFileSelector _ModelFileSelector;
        private readonly IModelFileLockResolver _ModelFileLockResolver;
        private readonly IModelLoader _ModelLoader;
        private readonly IModelImageLoader _ModelImageLoader;
        private readonly ILiveLinkRibbon _Ribbon;
        
        public IRennetorModelService RennetorModelService { get; private set; }        
                
        public ModelOpen(IRibbonServiceBuilder ribbonServiceBuilder, ILiveLinkRibbon ribbon, IExcelAddinGlobals globals)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }

            if (globals == null)
            {
                throw new ArgumentNullException("globals");
            }

            _Builder = ribbonServiceBuilder;
            _Ribbon = ribbon;
            _Globals = globals;
            _Localisation = _Builder.CreateLocalisationResolver();
            _RennetorServerService = _Builder.CreateRennetorServerService();
            _Dialog = _Builder.CreateDialogService();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();
            _RangeUtil = _Builder.CreateExcelRangeUtil();
            _ModelUtil = _Builder.CreateModelUtility();
            _FileNameCommentResolver = _Builder.CreateFileNameCommentResolver();
            _ModelFileSelector = _Builder.CreateModelFileSelector();
            _ModelFileLockResolver = _Builder.CreateModelFileLockResolver();
            _ModelLoader = _Builder.CreateModelLoader(_Ribbon);
            _ModelImageLoader = _Builder.CreateModelImageLoader();
        }

        /// <summary>
        /// The finally block also runs for each early return, so the dialog, server service and
        /// Excel utility are disposed and nulled on every exit.
        /// </summary>
        public void Execute()
        {   
            try
            {
                Debug.WriteLine("model_open_Click");
                var workbook = _Active.GetActiveWorkbook();
                if (workbook == null) 
                {
                    Debug.WriteLine("No workbook is open");
                    var msg = _Localisation.LocalizeError("A_Workbook_must_be_open_before_opening_a_RENNETOR_model");
                    _Dialog.ShowErrorDialog(msg);
                    return;
                }

                //try to get filename from comment...
                var filename = _FileNameCommentResolver.GetFilenameFromComment();
                
                //..else get it from user
                if (!_FileNameCommentResolver.ModelCellFound)
                {
                    // The checked area starts at the active cell, where the loader will write its
                    // labels. If the area holds content, the user must confirm before anything is
                    // loaded.
                    var activecell = _Active.GetActiveCell();
                    var cellisempty = _RangeUtil.IsEmpty(activecell, 2, 2);
                    //don't assume the user wants to load a model into a cell with content... ask him/her
                    if (!cellisempty && !_Dialog.ShowOverWriteDialog("RENNETOR"))                   
                    {
                        return;
                    }

                    // The comment's filename is handed to the selector. A blank result from either
                    // source ends the command below.
                    filename = _ModelFileSelector.GetModelFilename(filename);
                }
 
                if (string.IsNullOrWhiteSpace(filename))
                {
                    return;
                }

                // The lock is resolved before the server starts, so a cancelled lock prompt never
                // starts it.
                _ModelFileLockResolver.ResolveLock(filename);

                if (_ModelFileLockResolver.LockCancelled)
                {
                    return;
                }

                // The server is started only when the add-in is not connected. If it cannot be
                // started, the command ends without a dialog from this method.
                if (!_Globals.IsConnected && !_RennetorServerService.StartRennetorServer())
                {
                    Debug.WriteLine("model_open_Click: Cannot run StartRennetorServer");                    
                    return;
                }

                _Ribbon.EnableCloseAndServerApplicationControls(true);
                var message = string.Format("Loading model: {0}", filename);
                _ModelUtil.ServerDisplay(message);
               
                // LoadModel returns true or throws a LiveLinkException. The lines that follow
                // therefore run only after the model is registered as current, which the
                // GetCurrentModelInfo call below relies on.
                _ModelLoader.LoadModel(filename, _FileNameCommentResolver.ModelCellFound);
                RennetorModelService = _ModelLoader.RennetorModelService;
               
                // The loader's Row and Column are the title cell, and the image goes below the
                // labels. LoadImage also succeeds when the file has no image, so ModelImage may
                // hold a proxy with no picture.
                _ModelImageLoader.LoadImage(filename, _ModelLoader.Row, _ModelLoader.Column);
                _Globals.RennetorModels.GetCurrentModelInfo().ModelImage = _ModelImageLoader.Image;

                message = string.Format("Loaded model: {0}", filename);
                _ModelUtil.ServerDisplay(message);
            }
            catch (Exception ex)
            {                
                _Dialog.ShowErrorDialog(ex);

                // A lost connection is detected either by the English prefix or by the localized
                // text, which ends with a period that the message lacks. A message X matches when
                // X + "." equals the localized string.
                if (ex.Message.StartsWith("Lost connection to server") || ex.Message + "." == _Localisation.LocalizeError("Lost_connection_to_server"))
                {
                    // Marking the add-in as disconnected makes the next open start the server
                    // again at the connection check above.
                    _Globals.IsConnected = false;
                    _Ribbon.EnableControls(true, true);
                }
            }
            finally
            {
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }

                if (_RennetorServerService != null)
                {
                    _RennetorServerService.Dispose();
                    _RennetorServerService = null;
                }

                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }
        }
    }
}
