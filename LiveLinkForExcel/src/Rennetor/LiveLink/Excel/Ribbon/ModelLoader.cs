/*
 * Loads a model, registers it as the current model for the active workbook and sheet, updates the
 * ribbon and writes a label block at the active cell. Both LoadModel overloads hand SetupModel a
 * factory that yields the model service and its file path. Because SetupModel calls the factory
 * inside its try, failures while loading from a file are mapped to the same localized
 * LiveLinkException as failures during registration. Row and Column record where the labels were
 * written, so a caller can place more content, such as the model image, relative to them. The
 * Excel utility is disposed after the first setup and the field set to null.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using System.Diagnostics;
    using System.Text.RegularExpressions;

    using Rennetor.LiveLink.Excel.Core;
    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Core.Util;

    using Excel = Microsoft.Office.Interop.Excel;

    public class ModelLoader : IModelLoader
    {
        private readonly IModelUtil _ModelUtil;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly IExcelAddinGlobals _Globals;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        private string _Modeltag;

        public IRennetorModelService RennetorModelService { get; private set; }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public ModelLoader(IRibbonServiceBuilder ribbonServiceBuilder, ILiveLinkRibbon ribbon, IExcelAddinGlobals globals)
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
            _ModelUtil = _Builder.CreateModelUtility();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();
        }

        /// <summary>
        /// Wraps a service that is already loaded. The file path comes from the model itself, not
        /// from an argument.
        /// </summary>
        public bool LoadModel(IRennetorModelService model)
        {
            return SetupModel(() => new ModelForSetup() { RennetorModelService = model, Filepath = model.Model.getFilePath() });
        }

        /// <summary>
        /// modelcellfound tells whether the sheet already holds a model cell. It decides whether
        /// the sheet's previous model is dropped from the registry and whether the current model's
        /// tag is reused.
        /// </summary>
        public bool LoadModel(string filename, bool modelcellfound)
        {
            return SetupModel(() =>
                    {
                        Debug.WriteLine("Loading model");
                        _ExcelUtil.SetStatus("Loading_model");
                        Excel.Worksheet sheet;
                        IRennetorModelInfo modelinfo;

                        // With no model cell, any model already registered for the active sheet is
                        // removed from the registry before the file is loaded.
                        if (!modelcellfound)
                        {
                            sheet = _Active.GetOrAddActiveSheet();
                            modelinfo = _Globals.RennetorModels.GetModel(sheet);

                            if (modelinfo != null)
                            {
                                _Globals.RennetorModels.Remove(modelinfo.RennetorModelService);
                            }
                        }

                        // A fresh unique tag based on Model is generated when there is no model
                        // cell or no current model. Otherwise the current model's tag is reused.
                        // The tag is kept in _Modeltag so UnloadFailingModel can remove it.
                        _Modeltag = !modelcellfound || _Globals.RennetorModels.GetCurrentModel() == null
                                            ? _Globals.RennetorModels.GetUniqueModelTag("Model")
                                            : _Globals.RennetorModels.GetCurrentModelInfo().Tag;

                        Debug.WriteLine(string.Format("modeltag: {0}", _Modeltag));

                        var model = _ModelUtil.Load(_Modeltag, filename);

                        Debug.WriteLine("Model is loaded");

                        return new ModelForSetup() { RennetorModelService = model, Filepath = filename };
                    });
        }

        /// <summary>
        /// Returns true or throws. Every catch clause ends by throwing a LiveLinkException, so isOk
        /// is returned only after a successful setup.
        /// </summary>
        private bool SetupModel(Func<ModelForSetup> GetModelForSetup)
        {
            bool isOk;

            try
            {
                // The factory is invoked inside the try, so errors thrown while it loads the model
                // pass through the same exception mapping below.
                var modelToSetup = GetModelForSetup();
                
                RennetorModelService = modelToSetup.RennetorModelService;
                var filepath = modelToSetup.Filepath;
 
                Debug.WriteLine("Model is loaded");

                Debug.WriteLineIf(RennetorModelService == null, "model is null");
                var activebook = _Active.GetActiveWorkbook();
                var activesheet = _Active.GetOrAddActiveSheet();

                // The service is removed and added again with the active workbook and sheet, so it
                // is registered against the place where it is now shown, then made current.
                _Globals.RennetorModels.Remove(RennetorModelService);
                var modelinfo = _Globals.RennetorModels.Add(RennetorModelService, activebook, activesheet) as RennetorModelInfo;
                Debug.WriteLine("Got modelinfo");

                _Globals.RennetorModels.SetCurrentModelInfo(modelinfo);
                _Ribbon.UpdateRibbon(filepath);
                _Ribbon.SetMenusAndButtons(RennetorModelService);

                // Labels are written relative to the active cell. With C4 active, C4 gets the
                // title, C5 gets Filename: and D5 gets the path.
                Excel.Range activeCell = _Active.GetActiveCell();

                _ExcelUtil.SetCommentModel(activeCell, "RENNETOR Model");

                int col = activeCell.Column;
                int row = activeCell.Row;
                activesheet.Cells[row, col] = "RENNETOR Model";
                activesheet.Cells[row + 1, col] = "Filename:";
                activesheet.Cells[row + 1, col + 1] = filepath;

                // Row and Column hold the title cell. ModelOpen passes them to the image loader,
                // which places the picture below the labels.
                Row = row;
                Column = col;

                isOk = true;
            }
            catch (RallaVik.CsServerException ex)
            {
                isOk = false;

                Debug.WriteLine(string.Format("Exception thrown while attempting to load model msg: {0} source: {1} stacktrace: {2} targetsite: {3}",
                    ex.Message,
                    ex.Source,
                    ex.StackTrace,
                    ex.TargetSite));

                string message = string.Empty;

                // Branches are tried in this order, and the first match sets the message. A
                // license exception whose resource starts with License_error therefore takes that
                // branch, not the CsServerLicenseException one.
                if (ex.MessageResource.Equals("Application_created_by_a_later_version_of_RENNETOR_Multiphysics"))
                {
                    message = _Localisation.LocalizeError(ex.MessageResource);
                }
                else if (ex.MessageResource.Equals("Failure_loading_MATLAB_libraries_This_model_requires_that_MATLAB_is_available") ||
                         ex.MessageResource.Equals("External_function_libraries_are_disabled_in_the_security_preferences"))
                {
                    var msg1 = _Localisation.LocalizeError("Failed_to_load_model");
                    var msg2 = _Localisation.LocalizeError(ex.MessageResource);

                    message = string.Format("{0}\n{1}", msg1, msg2);

                    Debug.WriteLine("failure loading model - MATLAB required.  Unloading model...");

                    // These two resources are the only CsServerException cases that call
                    // UnloadFailingModel. The other branches only build a message.
                    UnloadFailingModel();
                }
                else if (ex.MessageResource.StartsWith("License_error"))
                {
                    var msg1 = _Localisation.LocalizeError("Cannot_connect_to_RENNETOR_server");
                    var msg2 = _Localisation.LocalizeError(ex.MessageResource);

                    message = string.Format("{0}\n{1}", msg1, msg2);
                }
                else if (ex is RallaVik.CsServerLicenseException)
                {
                    var exception = ex as RallaVik.CsServerLicenseException;
                    message =  string.Format("{0}\n{1}\n{2}",
                        _Localisation.LocalizeError("Cannot_connect_to_RENNETOR_server"),
                        exception.Message,
                        exception.GetDetailMessage());
                }
                else if (Regex.IsMatch(ex.MessageResource, @"^A_model_with_the_tag_X_is_used_by_another_client#.+$"))
                {
                    // This branch matches resources such as
                    // A_model_with_the_tag_X_is_used_by_another_client#Model1, which need at least
                    // one character after the #. The server's first message text is shown as it
                    // is, not localized.
                    var msg1 = _Localisation.LocalizeError("Failed_to_load_model");
                    var msg2 = ex.Messages[0];
                
                    message = string.Format("{0}\n{1}", msg1, msg2);
                }
                else
                {
                    message = _Localisation.LocalizeError("Failed_to_load_model");
                }

                // The server exception is kept as the inner exception, so callers still have its
                // details.
                throw new LiveLinkException(message, ex);
            }
            catch (RallaVik.UnexpectedServerException ex)
            {
                isOk = false;
                Debug.WriteLine(string.Format("Unexpected Server Exception while attempting to load model.  Model will be unloaded.  The caught exception contained the following message: {0}", ex.Message));

                // Any unexpected server error unloads the model before rethrowing, with only the
                // generic failure text shown.
                UnloadFailingModel();
                var msg = _Localisation.LocalizeError("Failed_to_load_model");

                throw new LiveLinkException(msg, ex);                             
            }
            catch (Exception ex)
            {
                // All other exceptions are wrapped with the generic text and do not unload the
                // model.
                var msg = _Localisation.LocalizeError("Failed_to_load_model");
                throw new LiveLinkException(msg, ex);
            }
            finally
            {
                // The status is cleared and the utility disposed on every exit, including after a
                // rethrow.
                _ExcelUtil.ClearStatus();
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }

            return isOk;
        }

        /// <summary>
        /// Reverses a failed load. It closes the server window named by the first word of the first
        /// result's title, drops the model from the registry and from the model utility under
        /// _Modeltag, clears the current model and resets the ribbon to no file.
        /// </summary>
        private void UnloadFailingModel()
        {
            _ExcelUtil.SetStatus("Unloading model");               
            _ModelUtil.ServerDisplay("Model failed to load. Unloading model.");

            var constants = _Builder.CreateConstants();
            string processname = constants.RennetorServerProcessName;
            // RennetorModelService is null when no service has been assigned yet, for example when
            // the factory threw on the first call. In that case no window is closed.
            var tags = RennetorModelService != null ? RennetorModelService.Model.result().tags() : null;

            if (tags != null && tags.Length > 0)
            {
                var title = ((VelteLix.PropFeature)RennetorModelService.Model.result(tags[0])).getString("title");
                // For a title of " Plot 1 Results", trimming and splitting on spaces gives Plot,
                // the word passed as the window title.
                var titleToClose = title.Trim().Split(' ')[0];

                NativeMethods.CloseWindow(processname, titleToClose);
            }

            _Globals.RennetorModels.Remove(RennetorModelService);
            _Globals.RennetorModels.SetCurrentModelInfo(null);
            _ModelUtil.Remove(_Modeltag);
            _Ribbon.UpdateRibbon(string.Empty);
            _Ribbon.EnableCloseAndServerApplicationControls(true);
            _ExcelUtil.ClearStatus();
        }

        /// <summary>
        /// Pairs the service with the path that is written to the sheet and shown on the ribbon.
        /// </summary>
        private class ModelForSetup
        {
            public IRennetorModelService RennetorModelService { get; set; }

            public string Filepath { get; set; }
        }
    }
}
