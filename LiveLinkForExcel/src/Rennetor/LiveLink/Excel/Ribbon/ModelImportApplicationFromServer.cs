/*
 * Ribbon command that lists the models available on the server, lets the user pick one in
 * ApplicationsOnServerForm, and loads it into the active workbook. Execute checks for an active
 * workbook, gets the list from the base class, and wires the dialog's OK action to
 * ImportSelectedApplication before showing the dialog. Importing first settles any overwrite and
 * save questions. It then loads the model, places its image at the loader's row and column, and
 * stores that image on the current model info. The shared dialog service is disposed and cleared
 * at the end of every Execute.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using VelteLix;

#pragma warning disable 1591

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    ///   Class handles connection to the server for the Open Application from server module.
    /// </summary>
    public class ModelImportApplicationFromServer : ModelApplicationFromServerBase, ICommand
    {
        /// <summary>
        /// Each helper is created once from the builder in the constructor and reused on every run
        /// of the command.
        /// </summary>
        private readonly IFileNameCommentResolver _FileNameCommentResolver;
        private readonly IModelFileLockResolver _modelFileLockResolver;
        private readonly IModelFileSelector _modelFileSelector;
        private readonly IModelImageLoader _ModelImageLoader;
        private readonly IModelLoader _modelLoader;
        private readonly IExcelRangeUtil _rangeUtil;

        public override string TitleLabel
        {
            get
            {
                return _localisation == null
                    ? string.Empty
                    : _localisation.LocalizeAndCapitalize("Import_application_from_server", false);
            }
            set { _TitleLabel = value; }
        }

        public override string ModelListLabel
        {
            get
            {
                return _localisation == null
                    ? string.Empty
                    : _localisation.Localize("Select_application_to_import") + ":";
            }
            set { _ModelListLabel = value; }
        }

        public override Action OnOk { get; set; }

        public ModelImportApplicationFromServer(IRibbonServiceBuilder builder, ILiveLinkRibbon ribbon,
                                                IExcelAddinGlobals globals, IExcelAddinSettings settings)
            : base(builder, ribbon, globals, settings)
        {
            _modelLoader = _builder.CreateModelLoader(_ribbon);
            _FileNameCommentResolver = _builder.CreateFileNameCommentResolver();
            _ModelImageLoader = _builder.CreateModelImageLoader();
            _rangeUtil = _builder.CreateExcelRangeUtil();
            _modelFileSelector = _builder.CreateModelFileSelector();
            _modelFileLockResolver = _builder.CreateModelFileLockResolver();
            // Single selection only; the import uses just the first selected entry.
            IsMultiSelect = false;
        }

        public void Execute()
        {
            try
            {
                Debug.WriteLine("model_import_Click");
                if (!CheckIfWorkbookIsActive())
                {
                    return;
                }

                string[] fileList = PopulateAvailableModels();
                // With no models on the server, a localised message is shown and the list dialog
                // is never opened.
                if (!fileList.Any())
                {
                    Debug.WriteLine("No models in server");
                    _dialog.ShowMessageBox(_localisation.Localize("There_are_no_applications_to_import"),
                                           _localisation.LocalizeAndCapitalize("Import_application_from_server", false));
                    return;
                }

                var importApplicationsDialog = new ApplicationsOnServerForm(this);

                // The lambda captures this dialog instance, so the import can read its selection
                // and close it. OnOk is assigned before the dialog is shown.
                OnOk = () => { ImportSelectedApplication(importApplicationsDialog); };

                // The controller is not stored; it is given the form and this command.
                new ModelApplicationsFromServerController(importApplicationsDialog, this);

                importApplicationsDialog.ShowDialog();
            }
            catch (Exception e)
            {
                _dialog.ShowErrorDialog(e);
            }
            finally
            {
                // Runs on every exit, including the early returns. The import runs while the
                // dialog is open, so it still has _dialog available before this disposal.
                if (_dialog != null)
                {
                    _dialog.Dispose();
                    _dialog = null;
                }
            }
        }

        private void ImportSelectedApplication(ApplicationsOnServerForm importApplicationsDialog)
        {
            try
            {
                string[] selectedItems = importApplicationsDialog.GetSelectedApplications();
                // With nothing selected, nothing happens and the dialog stays open.
                if (selectedItems.Any())
                {
                    if (!SaveCurrentModelIfNecessaryAndContinue())
                    {
                        return;
                    }

                    string selectedItem = selectedItems[0];
                    // The selected display entry is the key into _modelsOnServer. Its value is
                    // passed to _modelUtil to obtain both the file name and the model service.
                    string mph = _modelsOnServer[selectedItem];
                    string file = _modelUtil.ModelFileName(mph);
                    IRennetorModelService model = _modelUtil.Model(mph);
                    // The ribbon controls are enabled before loading starts, so they are already
                    // on if LoadModel throws.
                    _ribbon.EnableCloseAndServerApplicationControls(true);

                    string message = string.Format("Loading model: {0}", file);
                    _modelUtil.ServerDisplay(message);

                    _modelLoader.LoadModel(model);

                    // Row and Column are read from the loader after LoadModel, so this step has to
                    // follow the load.
                    _ModelImageLoader.LoadImage(file, _modelLoader.Row, _modelLoader.Column);
                    _globals.RennetorModels.GetCurrentModelInfo().ModelImage = _ModelImageLoader.Image;

                    message = string.Format("Loaded model: {0}", file);
                    _modelUtil.ServerDisplay(message);

                    importApplicationsDialog.Close();
                }
            }
            catch (Exception e)
            {
                _dialog.ShowErrorDialog(e);
                // The dialog is closed after a failure too, so the user leaves the list once the
                // error has been shown.
                importApplicationsDialog.Close();
            }
        }

        /// <summary>
        /// Returns false to abandon the import. If no cell carries a model file comment, the user
        /// is asked about overwriting only when the 2 by 2 area at the active cell is not empty. If
        /// such a cell exists, the overwrite question is always asked. Then, when a current model
        /// exists, a save question follows: Cancel stops, No continues without saving, and Yes runs
        /// ModelSaveAs, continuing only if it reports Saved.
        /// </summary>
        private bool SaveCurrentModelIfNecessaryAndContinue()
        {
            // This lookup has to run first; ModelCellFound reports its outcome.
            _FileNameCommentResolver.GetFilenameFromComment();
            if (!_FileNameCommentResolver.ModelCellFound)
            {
                Microsoft.Office.Interop.Excel.Range r = _active.GetActiveCell();
                bool isEmpty = _rangeUtil.IsEmpty(r, 2, 2);
                if (!isEmpty && !_dialog.ShowOverWriteDialog("RENNETOR"))
                {
                    return false;
                }
            }
            else
            {
                if (!_dialog.ShowOverWriteDialog("RENNETOR"))
                {
                    return false;
                }

                IRennetorModelService oldmodel = _globals.RennetorModels.GetCurrentModel();
                if (oldmodel != null)
                {
                    string message = _localisation.Localize("Do_you_want_to_save_the_changes_to")
                                                  .Replace("#", oldmodel.Model.name());
                    string caption = _localisation.LocalizeAndCapitalize("RENNETOR", false);

                    _dialog.ShowMessageBox(message, caption, MessageBoxButtons.YesNoCancel);

                    if (_dialog.MessageBoxDialogResult == DialogResult.Cancel)
                    {
                        return false;
                    }

                    if (_dialog.MessageBoxDialogResult == DialogResult.No)
                    {
                        return true;
                    }

                    // The plot manager is built from the old model and the progress and geometry
                    // settings, then handed to ModelSaveAs together with that model.
                    var pManager = new PlotManager(_builder, oldmodel, _settings.ShowProgress, _settings.GeometryDetail);
                    var msaCommand = new ModelSaveAs(_builder, oldmodel, pManager, _ribbon);
                    msaCommand.Execute();

                    if (msaCommand.Result != ModelSaveAs.SaveAsExecuteResult.Saved)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
