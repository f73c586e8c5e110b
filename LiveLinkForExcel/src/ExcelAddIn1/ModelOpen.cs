/*
 * Runs the open-model command. It checks for an open workbook and takes the filename from a model
 * cell comment or asks the user for one. It then resolves the file lock, starts the server, loads
 * the model, inserts its preview image and attaches that image to the current model. Every
 * collaborator comes from the service builder in the constructor, and each early exit simply
 * returns. Any exception is shown in an error dialog, and the dialog, server service and Excel
 * utility are disposed at the end, so each instance runs Execute once.
 */
using Excel = Microsoft.Office.Interop.Excel;

using System.Diagnostics;
using System;
using RallaVik;
using LLutil;



namespace ExcelAddIn1
{
    public class ModelOpen : ICommand
    {
        private readonly IExcelAddinGlobals _Globals;
        private readonly ICommonServiceBuilder _Builder;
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
        /// <summary>
        /// Model service of the last successful load. It stays null when Execute exits early or
        /// fails before loading.
        /// </summary>
        public IRennetorModelService RennetorModelService
        {
            get;
            private set;
        }

        #region Constructor
        public ModelOpen(ICommonServiceBuilder commonServiceBuilder, ILiveLinkRibbon ribbon, IExcelAddinGlobals globals)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }
            if (globals == null)
            {
                throw new ArgumentNullException("globals");
            }

            _Builder = commonServiceBuilder;
            _Ribbon = ribbon;
            _Globals = globals;
            _Localisation = _Builder.CreateLocalisationResolver();

            // Disposed in Execute's finally block, together with the dialog service and the Excel
            // utility.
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
        #endregion


        #region Public Methods

        public void Execute()
        {
            try
            {
                Debug.WriteLine("model_open_Click");

                // check that a workbook is open
                Excel.Workbook workBook = _Active.GetActiveWorkbook();
                if (workBook == null)
                {
                    Debug.WriteLine("No workbook is open");
                    string msgWorkbookNotOpen = _Localisation.LocalizeError("A_Workbook_must_be_open_before_opening_a_RENNETOR_model");
                    _Dialog.ShowErrorDialog(msgWorkbookNotOpen);
                    return;
                }

                // try to retrieve filename from comment
                string filename = _FileNameCommentResolver.GetFilenameFromComment();

                // When a model cell with a filename was found, the overwrite check and the file
                // prompt are both skipped and that filename is used as it is.
                if (!_FileNameCommentResolver.ModelCellFound)
                {
                    // check if active cell is empty - if its not get users permission to overwrite
                    Excel.Range activeRange = _Active.GetActiveCell();
                    // LoadModel writes into two rows and two columns starting at the active cell,
                    // which matches the 2, 2 passed here. If that area is not empty, the user must
                    // agree to overwrite it.
                    bool emptyCell = _RangeUtil.IsEmpty(activeRange, 2, 2);
                    if (!emptyCell)
                    {
                        if (!_Dialog.ShowOverWriteDialog("RENNETOR"))
                        {
                            return;
                        }
                    }
                    // prompt the user to select a model if we havent found one yet
                    filename = _ModelFileSelector.GetModelFilename(filename);
                    
                }

                // Covers both an empty comment filename and a cancelled file dialog.
                if (string.IsNullOrWhiteSpace(filename))
                {
                    return;
                }


                // get a one time lock on the file before opening
                _ModelFileLockResolver.ResolveLock(filename);

                // Only a cancelled lock dialog stops the open. The read-only, read/write and
                // no-lock outcomes all continue.
                if (_ModelFileLockResolver.LockCancelled)
                {
                    return;
                }


                // The server has to be running before the model can be loaded. If it fails to
                // start, the command ends without showing a dialog.
                if (!_RennetorServerService.StartRennetorServer())
                {
                    Debug.WriteLine("model_open_Click: Cannot run StartRennetorServer");
                    return;
                }

                _Ribbon.EnableCloseControls(true);


                // Load failures arrive as exceptions with localized messages and are shown by the
                // catch block; the method's return value is not read.
                _ModelLoader.LoadModel(filename, _FileNameCommentResolver.ModelCellFound);
                RennetorModelService = _ModelLoader.RennetorModelService;

                // Places the image relative to the cell ModelLoader wrote to. The image proxy is
                // then stored on the model info that LoadModel made current.
                _ModelImageLoader.LoadImage(filename, _ModelLoader.Row, _ModelLoader.Column);
                _Globals.RennetorModels.GetCurrentModelInfo().ModelImage = _ModelImageLoader.Image;

                string displayMessage = string.Format("Loaded model: {0}", filename);
                _ModelUtil.ServerDisplay(displayMessage);

            }
            catch (Exception e)
            {
                // Shows the exception itself; for load failures its message is the localized text
                // built by ModelLoader.
                _Dialog.ShowErrorDialog(e);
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
        #endregion

    }
}
