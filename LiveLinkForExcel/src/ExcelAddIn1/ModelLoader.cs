/*
 * Loads a model file into the server and registers it with the workbook. LoadModel picks a model
 * tag, loads the model through the model utility, replaces any registry entry for it and makes it
 * current. It also updates the ribbon and writes a label and the filename at the active cell,
 * recording that cell's position for the image that follows. Server failures become localized
 * messages and are rethrown, and a missing-library failure also unloads the model and resets the
 * ribbon. The Excel utility is disposed at the end of LoadModel, so each instance handles one
 * load.
 */
#define DEBUG
using System;
using System.Diagnostics;
using RallaVik;
using LLutil;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public class ModelLoader : IModelLoader
    {
        private readonly IModelUtil _ModelUtil;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly IExcelAddinGlobals _Globals;
        private readonly ICommonServiceBuilder _Builder;
        private readonly ILocalisationResolver _Localisation;
        /// <summary>
        /// Kept as a field so the failure path can remove the model under the same tag it was
        /// loaded with.
        /// </summary>
        private string _Modeltag;

        /// <summary>
        /// Set as soon as the model utility returns, so the failure path can reach a model that was
        /// loaded but not fully registered.
        /// </summary>
        public IRennetorModelService RennetorModelService
        {
            get;
            private set;
        }

        /// <summary>
        /// Row and column of the active cell at load time. ModelOpen passes them to the image
        /// loader.
        /// </summary>
        public int Row
        {
            get;
            private set;
        }

        public int Column
        {
            get;
            private set;
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="commonServiceBuilder">Builder of the common services</param>
        /// <param name="ribbon">Ribbon to update</param>
        /// <param name="globals">Global add-in state</param>
        public ModelLoader(ICommonServiceBuilder commonServiceBuilder, ILiveLinkRibbon ribbon, IExcelAddinGlobals globals)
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
            _ModelUtil = _Builder.CreateModelUtility();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();
        }

        /// <summary>
        ///     Load a model from a given file. Creates the modelInfo instance
        ///     and outputs some initial information about the model loaded
        ///     at the active cell.
        /// </summary>
        /// <param name="filename">The filename of the model</param>
        /// <param name="modelcellfound">If true then the model cell was completed not blank</param>
        public bool LoadModel(string filename, bool modelcellfound)
        {
            bool resolved;
            try
            {
                resolved = false;
                Debug.WriteLine("Loading model");

                _ExcelUtil.SetStatus("Loading_model");

                // A new tag derived from "Model" is used when no model cell was found or no model
                // is current. Otherwise the current model's tag is reused, so opening from an
                // existing model cell loads over that model.
                if (!modelcellfound || _Globals.RennetorModels.GetCurrentModel() == null)
                {
                    _Modeltag = _Globals.RennetorModels.GetUniqueModelTag("Model");
                }
                else
                {
                    _Modeltag = _Globals.RennetorModels.GetCurrentModelInfo().Tag;
                }

                Debug.WriteLine(string.Format("modeltag: {0}", _Modeltag));

                this.RennetorModelService = _ModelUtil.Load(_Modeltag, filename);
                Debug.WriteLine("Model is loaded");
                Debug.WriteLineIf(this.RennetorModelService == null, "model is null");

                Excel.Workbook workBook = _Active.GetActiveWorkbook();
                Excel.Worksheet sheet = _Active.GetOrAddActiveSheet();

                // remove the model if its already there - it might be that it needs to be overwritten
                _Globals.RennetorModels.Remove(this.RennetorModelService);

                // The returned info is made current on the next line. ModelOpen later relies on
                // this when it attaches the preview image to the current model info.
                var modelInfo = _Globals.RennetorModels.Add(this.RennetorModelService, workBook, sheet) as RennetorModelInfo;
                Debug.WriteLine("Got modelinfo");

                _Globals.RennetorModels.SetCurrentModelInfo(modelInfo);

                // update the ribbon accordingly
                _Ribbon.UpdateRibbon(filename);
                _Ribbon.SetMenusAndButtons(this.RennetorModelService);

                Excel.Range activeRange = _Active.GetActiveCell();
                _ExcelUtil.SetCommentModel(activeRange, "RENNETOR Model");

                int column = activeRange.Column;
                int rownum = activeRange.Row;

                // output some details about the model for the user
                sheet.Cells[rownum, column] = "RENNETOR Model";
                // With C5 active, C5 gets the label, C6 gets "Filename:" and D6 the path, and Row
                // and Column become 5 and 3.
                sheet.Cells[rownum + 1, column] = "Filename:";
                sheet.Cells[rownum + 1, column + 1] = filename;

                Row = rownum;
                Column = column;

                // Reached only on success. Every failure below rethrows, so the method either
                // returns true or throws.
                resolved = true;
            }
            catch (CsServerException e)
            {
                resolved = false;
                Debug.WriteLine(string.Format("Exception thrown while attempting to load model msg: {0} source: {1} stacktrace: {2} targetsite: {3}",
                    e.Message,
                    e.Source,
                    e.StackTrace,
                    e.TargetSite));
                string message = string.Empty;
                // The server puts a resource key in MessageResource. The key chooses which message
                // to build and is itself localized for the user.
                if (e.MessageResource.Equals("Application_created_by_a_later_version_of_RENNETOR_Multiphysics"))
                {
                    message = _Localisation.LocalizeError(e.MessageResource);
                }
                else if (e.MessageResource.Equals("Failure_loading_MATLAB_libraries_This_model_requires_that_MATLAB_is_available") ||
                         e.MessageResource.Equals("External_function_libraries_are_disabled_in_the_security_preferences"))
                {
                    string failToLoadMessage = _Localisation.LocalizeError("Failed_to_load_model");
                    string localisedReason = _Localisation.LocalizeError(e.MessageResource);
                    message = string.Format("{0}\n{1}", failToLoadMessage, localisedReason);
                    Debug.WriteLine("failure loading model - MATLAB required.  Unloading model...");
                    _ExcelUtil.SetStatus("Unloading model");
                    IConstants constants = _Builder.CreateConstants();

                    string rennetorServerProcessName = constants.RennetorServerProcessName;

                    // select one of the open windows belonging to rennetor, any one will do
                    if (this.RennetorModelService != null)
                    {
                        string[] tags = this.RennetorModelService.Model.result().tags();

                        string title = this.RennetorModelService.Model.result(tags[0]).getString("title");
                        // Keeps only the first word of the trimmed title; " Temperature plot "
                        // gives Temperature, which is the text matched against the server
                        // process's windows.
                        string windowTitle = title.Trim().Split(' ')[0];
                        NativeMethods.CloseWindow(rennetorServerProcessName, windowTitle);
                    }

                    // Undoes the registration and the load: drops the registry entry, clears the
                    // current model, removes the tag from the model utility and resets the ribbon
                    // to show no file.
                    _Globals.RennetorModels.Remove(this.RennetorModelService);
                    _Globals.RennetorModels.SetCurrentModelInfo(null);
                    _ModelUtil.Remove(_Modeltag);
                    _Ribbon.UpdateRibbon(string.Empty);
                    _Ribbon.EnableCloseControls(true);
                    _ExcelUtil.ClearStatus();
                }
                else if (e.MessageResource.StartsWith("License_error"))
                {
                    // Any key that starts with License_error is reported as a connection failure,
                    // followed by the localized reason.
                    string failedToStartMessage = _Localisation.LocalizeError("Cannot_connect_to_RENNETOR_server");
                    string localisedReason = _Localisation.LocalizeError(e.MessageResource);
                    message = string.Format("{0}\n{1}", failedToStartMessage, localisedReason);
                }
                else
                {
                    message = _Localisation.LocalizeError("Failed_to_load_model");
                }

                // The original exception is kept as the inner exception. An exception thrown
                // inside this catch is not handled by the catch below, so the tailored message
                // reaches the caller unchanged.
                throw new Exception(message, e);
            }
            catch (Exception e)
            {
                // Just show a general message for the user
                string errMsg = _Localisation.LocalizeError("Failed_to_load_model");

                // Every other failure, including Excel and registry errors, is replaced by the
                // generic localized message, with the original kept inside.
                throw new Exception(errMsg, e);
            }
            finally
            {
                // Clears the status text set at the start, on both success and failure.
                _ExcelUtil.ClearStatus();
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }

            return resolved;
        }
    }
}
