/*
 * Serves requests that arrive through the bidirectional bridge service started in the constructor,
 * and runs the Revit work they need on the Revit side. Each waiting bridge method, such as
 * setEquations, exportModel2, getParameterInfo or selectDocument, stores a worker delegate and
 * sets a static request flag. Most of them also call SubscribeIdlingAction, then sleep in 50 ms
 * steps while pumping Windows messages until the worker sets the matching finished flag. Workers
 * run only when RunExportModel, RunSetParameterInfo, RunGetParameterInfo or RunSetActiveDocument
 * is invoked with a UIApplication, and they hand results back through static fields and
 * properties; after each wait the bridge method clears both flags. If a wait passes its deadline
 * first, a dialog asks the user to start the synchronization, and calls to open, save, close and
 * quit go to an optional test automation assembly under a lock.
 */
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.GeometryHandling;
using RENNETOR.LiveLink.Revit.Interfaces;
using System.Windows.Forms;
using LiveLinkForRevitUtils.AssocHandling;
using System.Linq;
using LiveLinkForRevitUtils;
using System.IO;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System;
using System.Runtime.CompilerServices;
using Rennetor.Bidirectional.Base;
using RENNETOR.LiveLink.Revit.Interfaces.Test;
using System.Reflection;
using System.Xml.Linq;
using View = Autodesk.Revit.DB.View;

namespace RENNETOR.LiveLink.Revit
{
    public partial class BidirectionalHandler : BidirectionalBase
    {
        /// <summary>
        /// Kept from the constructor argument so the handler holds on to the add-in's UI
        /// application.
        /// </summary>
        private UIControlledApplication _uiControlledApplication;
        /// <summary>
        /// Error key written by ExportModel on the Revit side; exportModel2 copies it to _lastError
        /// after the wait and then clears it through ExportModelError.
        /// </summary>
        private static string exportModeError = string.Empty;
        private static string getParameterInfoError = string.Empty;

        public static string ExportModelError
        {
            get { return exportModeError; }
            set { exportModeError = value; }
        }

        /// <summary>
        /// Filled by GetParameterInfo when no active configuration is found; getParameterInfo moves
        /// it into _lastError, clears it and returns null.
        /// </summary>
        public static string GetParameterInfoError
        {
            get { return getParameterInfoError; }
            set { getParameterInfoError = value; }
        }

        /// <summary>
        /// Written by SetParameterInfo on the Revit side and read by setEquations once
        /// setParameterInfoFinished is true, for HasErrors and NamesNotFound.
        /// </summary>
        internal static SetParameterInfoResult SetParameterInfoResult { get; set; }
        /// <summary>
        /// Set by SetActiveDocument when it finds the requested document; selectDocument reads it
        /// after its wait to decide whether to switch configuration.
        /// </summary>
        internal static bool SetActiveDocumentResult { get; set; }
        /// <summary>
        /// Each of the four delegates is stored by a bridge method before it waits and is invoked
        /// by the matching Run method; each stays set after the work ends, so ExportModel and
        /// GetParameterInfo check their request flags to avoid running twice.
        /// </summary>
        internal static Action<UIApplication> ExportModelAction { get; set; }
        internal static Action<UIApplication> SetParameterInfoAction { get; set; }
        internal static Action<UIApplication> GetParameterInfoAction { get; set; }
        internal static Action<UIApplication> SetActiveDocumentAction { get; set; }

        /// <summary>
        /// Reset to false at the start of each wait and set to true when the switch-to-synchronize
        /// dialog is shown.
        /// </summary>
        private static bool needsToSwitchForSynchronizing;
        /// <summary>
        /// Result list shared across threads of control: GetParameterInfo fills it, and
        /// getParameterInfo nulls it before a request and returns it afterwards.
        /// </summary>
        private static List<string> parametersReturnValues;
        /// <summary>
        /// Request flags are raised by the bridge methods; each pairs with a finished flag that the
        /// worker raises and the bridge method lowers again after its wait.
        /// </summary>
        internal static bool setParameterInfoRequested = false;
        internal static bool setActiveDocumentRequested = false;
        private bool showMethodCallDialogs;


        /// <summary>
        /// exportModel2 sets the request flag, ExportModel sets started when it begins and finished
        /// in its finally block, and exportModel2 clears finished and requested after the wait so
        /// the next export can run.
        /// </summary>
        internal static bool exportModelRequested = false;
        internal static bool exportModelStarted = false;
        internal static bool exportModelFinished = false;
        /// <summary>
        /// Full paths of the files written during one export; ExportModel clears it at the start,
        /// and exportModel2 copies it after the wait.
        /// </summary>
        internal static List<string> exportedGeometry = new List<string>();

        /// <summary>
        /// Request and finished flags for getParameterInfo; GetParameterInfo acts only while the
        /// request is set and finished is still false.
        /// </summary>
        public static bool getParameterInfoRequested = false;
        public static bool getParameterInfoFinished = false;
        internal static bool setParameterInfoFinished = false;
        internal static bool setActiveDocumentInfoFinished = false;

        /// <summary>
        /// Turned on by openModel when the model string contains '?', and off by close; while on,
        /// getActiveDocument reports only the file name.
        /// </summary>
        private static bool m_InTestMode = false;

        /// <summary>
        /// Stays null unless the test integration assembly is found and instantiated in the
        /// constructor; when it is non-null, the waits re-activate Revit on every tick and no
        /// dialog is shown.
        /// </summary>
        private ITestAutomation testAutomation;
        /// <summary>
        /// Serializes openModel, saveModel, close and quit so test automation calls never overlap.
        /// </summary>
        private object testCallLock = new object();
        /// <summary>
        /// Guards DisplaySwitchToSynchDialog so the dialog appears at most once per request; each
        /// bridge method that subscribes the idling action resets it to false first.
        /// </summary>
        private bool taskDialogDisplayed = false;


        /// <summary>
        /// Supplied by the caller and invoked before a wait in setEquations, getGeomUnit,
        /// getParameterInfo and selectDocument; all of these except selectDocument skip the call
        /// when it is null.
        /// </summary>
        public Action SubscribeIdlingAction { get; private set; }
        /// <summary>
        /// Wires the logger, dialog and view utilities, creates a per-session export folder, starts
        /// the bridge service and then tries to load the optional test automation.
        /// </summary>
        public BidirectionalHandler(UIControlledApplication uiControlledApplication, ILogger logger, IDialogUtils errorDialogUtils, ViewUtils viewUtils, Action subscribeIdlingAction)
        {
            this.SubscribeIdlingAction = subscribeIdlingAction;
            this.errorDialogUtils = errorDialogUtils;
            Logger = logger;
            this.ViewUtils = viewUtils;

            // A random name under the system temp path gives each Revit session its own export
            // folder, which is created at once. ExportModel later scans it for the energy-analysis
            // .sat file.
            SynchronizationOptions.ExportFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(SynchronizationOptions.ExportFolder);
            // Two true flags build the synchronization options that
            // ExportEnergyGeometryForModelling receives during an export.
            SynchronizationOptions = new SynchronizationOptions(true, true);
            // Opens the bridge endpoint on a fixed named-pipe address; from here on, the
            // overridden bridge methods below can be called.
            StartBidirectionalService("net.pipe://pipe/com.rennetor.bidirectional.llrev.52a", "llrev", false);
            this._uiControlledApplication = uiControlledApplication;

            try
            {
                // The test assembly is looked for next to the executing assembly, and its
                // TestAutomation type sits under the same namespace prefix as the file name.
                string testDllPrefix = "RENNETOR.LiveLink.Revit.TestIntegration";
                string testDllPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), testDllPrefix + ".dll");

                if (File.Exists(testDllPath))
                {
                    Assembly testDll = Assembly.LoadFrom(testDllPath);
                    Type testType = testDll.GetType(testDllPrefix + ".TestAutomation");

                    // The type must take the UI application, view utilities and logger as
                    // constructor arguments. If the type is missing, the constructor fails or the
                    // object is not an ITestAutomation, testAutomation stays null; exceptions are
                    // logged and the handler runs without test support.
                    testAutomation = Activator.CreateInstance(testType, new object[] {uiControlledApplication, viewUtils, logger as ILogger}) as ITestAutomation;
                }
            }
            catch (Exception exception)
            {
                logger.Log("Exception when setting up test automation");
                logger.LogException(exception);
            }
        }


        /// <summary>
        /// Applies parameter values sent over the bridge. Names and values are parallel arrays, so
        /// values needs at least as many entries as names, and a repeated name makes Dictionary.Add
        /// throw. The method always returns 1, and problems are reported through _lastError and
        /// _lastWarnings.
        /// </summary>
        public override int setEquations(int nEquations, string[] names, string[] values)
        {
            LogBridgeCall();
            _lastWarnings = string.Empty;
            _lastErrorDetails = string.Empty;
            _lastError = string.Empty;


            if (showMethodCallDialogs)
                MessageBox.Show("setEquations");

            // Builds a name-to-value map, for example names ["Width","Height"] and values
            // ["2","3"] give Width→2 and Height→3.
            Dictionary<string, string> parameterValuesToSet = new Dictionary<string, string>();
            for (int i = 0; i < names.Count(); i++)
            {
                parameterValuesToSet.Add(names[i], values[i]);
            }

            // Skip location parameters with hardcoded names.
            List<string> parameterNames = new List<string>()
                {"Latitude", "Longitude", "TimeZone", "AngleToNorth( from negative Y-axis)", "Elevation"};

            // Removes each location name from both the map and the names array, so names.Any()
            // below is true only when something besides location values remains to be set.
            foreach (string name in parameterNames)
            {
                string parameterName = name;
                if (parameterValuesToSet.ContainsKey(parameterName))
                {
                    names = names.Where(n => n != parameterName).ToArray();
                    parameterValuesToSet.Remove(parameterName);
                }
            }

            if (names.Any())
            {
                // The values must be registered with ParameterInfoHandler before the request flag
                // is raised, because SetParameterInfo reads them on the Revit side.
                ParameterInfoHandler.SetParametersToUpdate(parameterValuesToSet);
                try
                {
                    // Reset so that this request can show its own dialog if the Revit side does
                    // not respond.
                    taskDialogDisplayed = false;
                    if (SubscribeIdlingAction != null)
                        SubscribeIdlingAction();
                    ViewUtils.ActivateRevitApplication();

                    setParameterInfoRequested = true;
                    SetParameterInfoAction = SetParameterInfo;
                    // The dialog deadline is 500 ms after the request starts; DateTime ticks are
                    // compared directly against it inside the loop.
                    long twoseconds = DateTime.Now.AddMilliseconds(500).Ticks;
                    needsToSwitchForSynchronizing = false;

                    // Sleeping 50 ms and then calling Application.DoEvents keeps the message pump
                    // running while SetParameterInfo is pending; without a finished flag this loop
                    // does not end.
                    while (!setParameterInfoFinished)
                    {
                        System.Threading.Thread.Sleep(50);
                        Application.DoEvents();

                        // Under test automation Revit is brought to the front on every tick,
                        // because no user will click the dialog.
                        if (testAutomation != null)
                            ViewUtils.ActivateRevitApplication();

                        if (!taskDialogDisplayed)
                        {
                            if (DateTime.Now.Ticks > twoseconds)
                            {
                                DisplaySwitchToSynchDialog();
                                needsToSwitchForSynchronizing = true;
                                taskDialogDisplayed = true;
                            }
                        }
                    }
                    // Both flags must be cleared before the next setEquations call, or its wait
                    // would end at once.
                    setParameterInfoFinished = false;
                    setParameterInfoRequested = false;
                    if (SetParameterInfoResult.HasErrors)
                        _lastError = "Internal_error";
                    else
                        _lastError = string.Empty;
                    // From here on, names holds only the parameters Revit reported as not found.
                    // If an exception occurred earlier, names keeps every non-location name and
                    // all of them appear in the warning.
                    names = SetParameterInfoResult.NamesNotFound.ToArray();
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                }
                finally
                {
                    // Runs even after an exception, so values queued for this call are not applied
                    // by a later SetParameterInfo run.
                    ParameterInfoHandler.ResetParametersToUpdate();
                }
            }

            // Joins the names with ", ", for example ["A","B","C"] gives "A, B, C", and puts them
            // into the localized text in place of '#', with "SolidWorks" replaced by "Revit".
            if (names.Any())
            {
                string notSetParameters =
                    names.Aggregate((first, second) => string.Format("{0}, {1}", first, second));

                string warning =
                    errorDialogUtils.Localization.LocalizeError("The_following_parameters_were_not_found_in_SolidWorks_X")
                        .Replace("SolidWorks", "Revit")
                        .Replace("#", notSetParameters);

                _lastWarnings = warning;
            }

            // Any warning text is ended with two NUL characters before it goes back over the
            // bridge.
            if (!string.IsNullOrEmpty(_lastWarnings))
                _lastWarnings = _lastWarnings + '\0' + '\0';


            return 1;
        }

        /// <summary>
        /// Runs an export on the Revit side and returns the produced files under temporary names.
        /// The associativity XML in assocFileName is loaded beforehand and written back afterwards.
        /// </summary>
        public override List<string> exportModel2(string assocFileName)
        {
            LogBridgeCall();
            _lastError = string.Empty;
            _lastWarnings = string.Empty;
            _lastErrorDetails = string.Empty;

            ResetTempFileGeneration();

            // A missing, empty or malformed associativity file leaves AssocHandler's current XML
            // and face label counter as they were; parse and int.Parse failures are only logged.
            if (!string.IsNullOrEmpty(assocFileName) && File.Exists(assocFileName))
            {
                string xmlText = File.ReadAllText(assocFileName);
                if (!string.IsNullOrEmpty(xmlText))
                {
                    try
                    {
                        // Whitespace is kept so that saving the document back after the export
                        // changes only what the export changed.
                        XDocument assocInfo = XDocument.Parse(xmlText, LoadOptions.PreserveWhitespace);
                        AssocHandler.XMLAssocInformation = assocInfo;

                        XElement lastFaceLabelCounterElement =
                            assocInfo.Descendants("LastFaceLabelCount").FirstOrDefault();

                        if (lastFaceLabelCounterElement != null)
                        {
                            // The stored counter seeds AssocHandler, so face labels created in
                            // this export continue from the last number used.
                            int faceLabelCounter = int.Parse(lastFaceLabelCounterElement.Value);
                            AssocHandler.InititializeFaceLabelCounter(faceLabelCounter);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log("Exception when reading stored associativity information");
                        Logger.LogException(e);
                        //ignore malformed associativity info
                    }
                }
            }

            List<string> exportedFilenames = new List<string>(); //the list returned from this method

            if (showMethodCallDialogs)
                MessageBox.Show("exportModel2");

            // ExportModel checks this flag and clears it when it begins, then sets
            // exportModelFinished in its finally block.
            exportModelRequested = true;
            ExportModelAction = ExportModel;

            DateTime now = DateTime.Now;
            // The dialog deadline for exports is 2000 ms after the request.
            long fiveSeconds = now.AddMilliseconds(2000).Ticks;
            needsToSwitchForSynchronizing = false;

            exportModelStarted = false;
            // Waits in 50 ms steps while pumping messages until ExportModel reports completion.
            while (!exportModelFinished)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
                // Until ExportModel has set exportModelStarted, Revit is re-activated every tick,
                // and once the 2000 ms deadline passes the dialog is shown. After the export
                // starts, neither happens.
                if (!exportModelStarted)
                {
                    ViewUtils.ActivateRevitApplication();
                }
                if (!exportModelStarted)
                {
                    if (!taskDialogDisplayed)
                    {
                        if (DateTime.Now.Ticks > fiveSeconds)
                        {
                            DisplaySwitchToSynchDialog();
                            needsToSwitchForSynchronizing = true;
                        }
                    }
                }
            }
            // Clearing both flags lets the next exportModel2 call wait afresh.
            exportModelFinished = false;
            exportModelRequested = false;

            // When ExportModel reported an error key, the file list stays empty and the
            // associativity file is not rewritten, so the method returns an empty list.
            if (!string.IsNullOrWhiteSpace(ExportModelError))
            {
                _lastError = ExportModelError;
                ExportModelError = string.Empty;
            }
            else
            {
                // A copy is taken so the renaming below does not depend on exportedGeometry, which
                // the next export clears.
                exportedFilenames = new List<string>(exportedGeometry);

                if (AssocHandler.XMLAssocInformation != null && !string.IsNullOrEmpty(assocFileName))
                {
                    //This file will be returned
                    AssocHandler.XMLAssocInformation.Save(assocFileName);
                }
            }

            // The warning text always ends with two NUL characters here, even when it is empty.
            _lastWarnings = _lastWarnings + '\0' + '\0';

            // Rename sat files to temporary files and return info to Rennetor
            List<string> tempFilenames = new List<string>();
            // Only .sat entries are moved, each to a fresh temporary name. A .txt file with the
            // same base name moves with it and is listed right after it, so the result alternates
            // .sat and, where present, .txt.
            foreach (string filename in exportedFilenames)
            {
                if (filename.ToUpper().EndsWith(".SAT"))
                {
                    string tempSATFilename;
                    string tempSATTxtFilename;
                    GetTempFileName(".sat", out tempSATFilename, ".txt", out tempSATTxtFilename);
                    File.Move(filename, tempSATFilename);
                    tempFilenames.Add(tempSATFilename);

                    // The .txt path is built from the lower-cased .sat path, for example
                    // C:\Exp\Room1.SAT gives c:\exp\room1.txt.
                    if (File.Exists(filename.ToLower().Replace(".sat", ".txt")))
                    {
                        File.Move(filename.ToLower().Replace(".sat", ".txt"), tempSATTxtFilename);
                        tempFilenames.Add(tempSATTxtFilename);
                    }
                }
            }
            WriteAssocDebugData(tempFilenames);
            return tempFilenames;
        }

        /// <summary>
        /// Revit-side entry point for exports; does nothing until exportModel2 has stored
        /// ExportModel as the action.
        /// </summary>
        public static void RunExportModel(UIApplication uiApplication)
        {
            if (ExportModelAction != null)
                ExportModelAction(uiApplication);
        }

        /// <summary>
        /// Retrieve the configuration that has been set to active and compile the relevant model elements.
        /// </summary>
        /// <param name="document">The Revit document.</param>
        private static void SetActiveConfiguration(Document document)
        {
            // Takes the first selected entry in the dictionary's enumeration order. When none is
            // selected, it throws NullReferenceException with a message that ExportModel and
            // GetParameterInfo catch.
            Configuration configuration =
                AssocHandler.Configurations.Where(c => c.Value.Selected).Select(c => c.Value).FirstOrDefault();
            if (configuration == null)
                throw new NullReferenceException("No active configuration found.");

            ActiveConfiguration = configuration.Settings;

            IConfigurationSettingsElementsCompiler configurationSettingsElementsCompiler =
                new ConfigurationSettingsElementsCompiler(document);
            // Sets the selected configuration as ActiveConfiguration and compiles its elements
            // against the given document; ExportModel then reads CompiledElements from it.
            ActiveConfiguration.CompileElementsForSynchronization(ref configurationSettingsElementsCompiler);
        }

        /// <summary>
        /// Selects the configuration whose Name matches and deselects all others, returning true on
        /// a match. Example: A is selected and B exists; asking for "B" selects B and returns true,
        /// while asking for "X" first clears both, then selects A again and returns false.
        /// </summary>
        private static bool SetActiveConfiguration(string configurationName)
        {
            Dictionary<string, Configuration> configurations = AssocHandler.Configurations;
            if (configurations == null || configurations.Keys.Count == 0)
                throw new NullReferenceException("No active configuration found.");

            string activeConfigurationKey = "";
            bool foundConfiguration = false;
            foreach (string key in configurations.Keys)
            {
                if (configurations[key].Selected)
                {
                    activeConfigurationKey = key;
                }
                if (configurations[key].Name == configurationName)
                {
                    configurations[key].Selected = true;
                    foundConfiguration = true;
                }
                else
                {
                    configurations[key].Selected = false;
                }
            }

            // activeConfigurationKey holds the last configuration that was selected before the
            // loop; with no match and no earlier selection, all configurations end up deselected.
            if (!foundConfiguration && activeConfigurationKey != "")
            {
                configurations[activeConfigurationKey].Selected = true;
                return false; //configuration not found, keep old one (already set to active above)
            }
            if (foundConfiguration)
                return true; //configuration found and set to active

            return false; //no active document in Revit
        }

        /// <summary>
        /// Returns the Name of the first selected configuration, or "" when none is selected; it
        /// throws when there are no configurations at all.
        /// </summary>
        private static string GetActiveConfigurationName()
        {
            string configurationName = "";

            Dictionary<string, Configuration> configurations = AssocHandler.Configurations;
            if (configurations == null || configurations.Keys.Count == 0)
                throw new NullReferenceException("No active configuration found.");

            foreach (string key in configurations.Keys)
            {
                Configuration config = configurations[key];
                if (config.Selected)
                {
                    configurationName = config.Name;
                    break;
                }
            }
            return configurationName;
        }


        /// <summary>
        /// Revit-side worker for selectDocument. It looks for an open document matching
        /// RequestedDocument and reports whether that document is the active one; it does not
        /// switch documents.
        /// </summary>
        private void SetActiveDocument(UIApplication uiApplication)
        {
            try
            {
                bool documentFound = false;
                DocumentSet documents = uiApplication.Application.Documents;
                if (documents != null && !documents.IsEmpty)
                {
                    foreach (Document doc in documents)
                    {
                        // Documents that have never been saved have no PathName, so their title is
                        // matched instead.
                        string docPath = "";
                        if (!string.IsNullOrWhiteSpace(doc.PathName))
                            docPath = doc.PathName;
                        else
                            docPath = doc.Title;

                        // Matches either by case-insensitive equality or by substring, for example
                        // a RequestedDocument of "house" matches "C:\Projects\House.rvt". Only the
                        // first match is considered.
                        if (string.Equals(RequestedDocument, docPath, System.StringComparison.CurrentCultureIgnoreCase) || (docPath.ToLower().Contains(RequestedDocument.ToLower())))
                        {
                            if (uiApplication.ActiveUIDocument.Document.Equals(doc))
                            {
                                documentFound = true;
                                SetActiveDocumentResult = true;
                                break;
                            }
                            else
                            {
                                documentFound = true;
                                SetActiveDocumentResult = false;
                                break;
                            }
                        }
                    }

                    // The error strings are keys handed back through _lastError: one when no open
                    // document matched, and another when a match was found but is not the active
                    // UI document.
                    if (!SetActiveDocumentResult && !documentFound)
                    {
                        _lastError = "The_specified_document_is_not_open_in_Revit";
                    }
                    else if (!SetActiveDocumentResult)
                    {
                        if (documentFound)
                        {
                            _lastError = "The_specified_document_is_not_active_in_Revit";
                        }
                    }
                }
                else
                {

                    // Reached when Revit has no documents open at all.
                    _lastError = "No_document_open_in_Revit";
                    SetActiveDocumentResult = false;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
            finally
            {
                // Ends the wait in selectDocument on every path, including exceptions.
                setActiveDocumentInfoFinished = true;
            }
        }

        /// <summary>
        /// Runs on the Revit side through RunExportModel, and does the work that exportModel2 waits
        /// for. The finally block sets exportModelFinished for a pending export, including after
        /// the early exits, so the waiting bridge call always ends. The finished flag is set before the
        /// temporary views are deleted and the settings restored below, so the bridge call can
        /// resume while that cleanup is still running.
        /// </summary>
        private void ExportModel(UIApplication uiapp)
        {
            // These locals record what the export changed, so the block after RestoreSettings
            // knows which temporary views to delete and which settings to put back.
            string viewId = String.Empty;
            string massViewId = String.Empty;
            bool resetVolumeComputationSettings = false;
            bool volumeComputationSettingsChanged = false;
            bool exportRunning = false;
            bool resetShowMassSettings = false;
            MassDisplayTemporaryOverrideType massDisplayTemporaryOverrideType = MassDisplayTemporaryOverrideType.NoOverride;

            try
            {
                //The export was fired via a bidirectional request.
                if (exportModelRequested && !exportModelFinished && uiapp != null)
                {
                    // Runs only for a pending, unfinished request, so later Run calls with the
                    // delegate still set do nothing; the old file list is cleared first.
                    exportedGeometry.Clear();

                    // The request flag is cleared at once and exportModelStarted is raised, which
                    // stops exportModel2 from re-activating Revit or showing the dialog.
                    exportModelRequested = false;
                    exportRunning = true;
                    exportModelStarted = true;
                    ExportModelError = string.Empty;

                    UIDocument uiDocument = uiapp.ActiveUIDocument;

                    try
                    {
                        // Volume computation is switched on for the export, and the earlier
                        // ComputeVolumes value is kept for the restore step.
                        using (Transaction volumeComputationSettingsTransaction = new Transaction(uiDocument.Document))
                        {
                            Document document = uiDocument.Document;
                            volumeComputationSettingsTransaction.Start("Turn on volume computation settings");
                            AreaVolumeSettings areaVolumeSettings = AreaVolumeSettings.GetAreaVolumeSettings(document);
                            resetVolumeComputationSettings = areaVolumeSettings.ComputeVolumes;
                            areaVolumeSettings.ComputeVolumes = true;
                            volumeComputationSettingsTransaction.Commit();
                            volumeComputationSettingsChanged = true;
                        }

                        // A mass display override is cleared only when one is set, and the old
                        // override type is stored for the restore step.
                        if (uiDocument.Document.MassDisplayTemporaryOverride != MassDisplayTemporaryOverrideType.NoOverride)
                        {
                            resetShowMassSettings = true;
                            using (Transaction showMassOptionTransaction = new Transaction(uiDocument.Document))
                            {
                                Document document = uiDocument.Document;
                                showMassOptionTransaction.Start("Setting show mass by view settings");
                                massDisplayTemporaryOverrideType = document.MassDisplayTemporaryOverride;
                                document.MassDisplayTemporaryOverride = MassDisplayTemporaryOverrideType.NoOverride;
                                showMassOptionTransaction.Commit();
                            }
                        }

                        // Selecting and compiling the configuration needs an open transaction
                        // because it works against the document.
                        using (Transaction setConfigurationTransaction = new Transaction(uiDocument.Document))
                        {
                            setConfigurationTransaction.Start("Set Active Configuration");
                            SetActiveConfiguration(uiDocument.Document);
                            setConfigurationTransaction.Commit();
                        }
                    }
                    catch (NullReferenceException exception)
                    {
                        Logger.LogException(exception);
                        // SetActiveConfiguration throws NullReferenceException when no
                        // configuration is selected, which becomes this error key. The goto leaves
                        // the try block, so the finally block below runs first and signals
                        // completion.
                        ExportModelError = "No_active_configuration_found";
                        goto RestoreSettings;
                    }
                    catch (Exception exception)
                    {
                        Logger.LogException(exception);
                        goto RestoreSettings;
                    }

                    // A mass synchronization counts only when it has a non-empty MassElements
                    // collection, and spatial elements only when SpatialElementsIds is non-empty.
                    IMassSynchronization massSynchronization = ActiveConfiguration.CompiledElements.MassSynchronization;
                    bool massElementsAvailable = massSynchronization != null && massSynchronization.MassElements != null && massSynchronization.MassElements.Count != 0;
                    bool spatialElementsAvailable = ActiveConfiguration.CompiledElements.SpatialElementsIds != null && ActiveConfiguration.CompiledElements.SpatialElementsIds.Count() != 0;

                    // With neither kind present there is nothing to export, so the error key is
                    // set and the method goes straight to restoring settings.
                    if (!massElementsAvailable && !spatialElementsAvailable)
                    {
                        Logger.Log("The active configuration contains no rooms or mass elements");
                        ExportModelError = "The_active_configuration_is_empty";
                        goto RestoreSettings;
                    }

                    // All association tables are cleared so that this export fills them from
                    // scratch.
                    AssocHandler.ElementAssocInfos.Clear();
                    AssocHandler.SpatialElementAssocInfos.Clear();
                    AssocHandler.EnergySurfaceAssocInfos.Clear();
                    AssocHandler.EnergyOpeningAssocInfos.Clear();
                    AssocHandler.SurfaceAssocInfos.Clear();

                    if (massElementsAvailable)
                    {
                        string exportText = string.Empty;
                        try
                        {
                            exportText = "Export Mass Geometry For Synchronization";
                            using (Transaction massExportTransaction = new Transaction(uiDocument.Document))
                            {
                                Document document = uiDocument.Document;
                                Logger.Log(exportText);
                                massExportTransaction.Start(exportText);

                                // The temporary view gets a random name so it does not collide
                                // with user views. Its UniqueId is kept so RestoreSettings can
                                // delete it, and a failure here is only logged, so room export
                                // still runs.
                                string massViewName = Path.GetRandomFileName();
                                View massView = ViewUtils.GetView(massViewName, document, ViewDetailLevel.Medium);
                                if (massView != null)
                                {
                                    massViewId = massView.UniqueId;
                                    massView = ViewUtils.CreateViewForMassSynchronization(document, massView, massSynchronization);

                                    ExportMassesForModelling exportMassesForModelling = new ExportMassesForModelling();
                                    List<string> massExportedFileNames = exportMassesForModelling.Export(document, massView, massSynchronization);
                                    if (massExportedFileNames != null)
                                    {
                                        exportedGeometry.AddRange(massExportedFileNames);
                                    }
                                }

                                massExportTransaction.Commit();
                            }
                        }
                        catch (Exception exception)
                        {
                            Logger.LogException(exception);
                        }
                    }

                    // Room, energy and element export share one transaction; when no spatial
                    // elements are available it opens and commits with no work.
                    using (Transaction exportTransaction = new Transaction(uiDocument.Document))
                    {
                        Document document = uiDocument.Document;

                        exportTransaction.Start("Export Geometry For Synchronization");

                        if (spatialElementsAvailable)
                        {
                            // Boundary adjacency from the compiled configuration is handed to
                            // AssocHandler before the energy export runs.
                            AssocHandler.SpatialElementBoundaryAdjacency = ActiveConfiguration.CompiledElements.SpatialElementsBoundaryAdjacency as SpatialElementsBoundaryAdjacency;

                            try
                            {
                                // A failure in the energy export is logged without stopping the
                                // element export below.
                                ExportEnergyGeometryForModelling.Export(uiDocument.Document, SynchronizationOptions, ActiveConfiguration);
                            }
                            catch (Exception exception)
                            {
                                Logger.LogException(exception);
                            }

                            // Element geometry is exported through a temporary 3D view only when
                            // the configuration holds elements for synchronization or asks for
                            // room-bounding elements to be synchronized.
                            if ((ActiveConfiguration.CompiledElements.ContainsElementsForSynchronization) || ActiveConfiguration.SynchronizeRoomBoundingElements)
                            {
                                string assocViewName = Path.GetRandomFileName();
                                View assocView = ViewUtils.GetView(assocViewName, document, ViewDetailLevel.Medium);
                                if (assocView != null)
                                {
                                    viewId = assocView.UniqueId;
                                    assocView = ViewUtils.CreateViewForSynchronization(document, assocView, ActiveConfiguration);
                                    
                                    List<string> exportedFilenames = ExportElementsForModelling.ExportElementsIn3DView(uiDocument.Document, assocView, ActiveConfiguration);

                                    if (exportedFilenames != null)
                                    {
                                        foreach (string file in exportedFilenames)
                                        {
                                            // Paths already listed are skipped, and each new .sat
                                            // brings its companion .txt when one exists, for
                                            // example a.sat adds a.txt.
                                            if (!exportedGeometry.Contains(file))
                                            {
                                                exportedGeometry.Add(file);
                                                string txt = file.Replace(".sat", ".txt");
                                                if (File.Exists(txt))
                                                {
                                                    exportedGeometry.Add(txt);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Picks up the energy-analysis file by its fixed name in the session
                            // export folder, together with its .txt companion.
                            foreach (string file in Directory.EnumerateFiles(SynchronizationOptions.ExportFolder, "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.sat"))
                            {
                                exportedGeometry.Add(file);
                                string txt = file.Replace(".sat", ".txt");
                                if (File.Exists(txt))
                                {
                                    exportedGeometry.Add(txt);
                                }
                            }
                        }
                        exportTransaction.Commit();
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
            finally
            {
                // This block runs on every call, even when the guard was false. The flag is raised
                // only for a run that actually started, which lets exportModel2 resume and save
                // AssocHandler.XMLAssocInformation.
                AssocHandler.LastSynchronization = DateTime.Now;
                AssocHandler.CreateXmlAssocInformation();
                if (exportRunning)
                {
                    exportModelFinished = true;
                }
            }

        RestoreSettings:
            try
            {
                // Views are found again through their stored UniqueId and deleted in separate
                // transactions, mass view first; nothing is deleted when no id was recorded.
                if (uiapp != null && !string.IsNullOrEmpty(massViewId))
                {
                    Document document = uiapp.ActiveUIDocument.Document;
                    using (Transaction transaction = new Transaction(document))
                    {
                        transaction.Start("Delete temporary view for synchronization of masses");
                        document.Delete(document.GetElement(massViewId).Id);
                        transaction.Commit();
                    }
                }
                if (uiapp != null && !string.IsNullOrEmpty(viewId))
                {
                    Document document = uiapp.ActiveUIDocument.Document;
                    using (Transaction transaction = new Transaction(document))
                    {
                        transaction.Start("Delete temporary view for synchronization");
                        document.Delete(document.GetElement(viewId).Id);
                        transaction.Commit();
                    }
                }

                // This step puts back the ComputeVolumes value that was read before the export,
                // whenever the export switched it on.
                if (volumeComputationSettingsChanged)
                using (Transaction resetVolumeCalculationsTransaction = new Transaction(uiapp.ActiveUIDocument.Document))
                {
                    Document document = uiapp.ActiveUIDocument.Document;

                    resetVolumeCalculationsTransaction.Start("Reset volume computation settings");
                    AreaVolumeSettings areaVolumeSettings = AreaVolumeSettings.GetAreaVolumeSettings(document);
                    areaVolumeSettings.ComputeVolumes = resetVolumeComputationSettings;
                    resetVolumeCalculationsTransaction.Commit();
                }

                // Puts back the mass display override that was in place before the export cleared
                // it.
                if (resetShowMassSettings)
                {
                    string exportText = "Resetting show mass settings";
                    Logger.Log(exportText);
                    using (Transaction exportTransaction = new Transaction(uiapp.ActiveUIDocument.Document))
                    {
                        Document document = uiapp.ActiveUIDocument.Document;
                        exportTransaction.Start(exportText);
                        document.MassDisplayTemporaryOverride = massDisplayTemporaryOverrideType;
                        exportTransaction.Commit();
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
        }

        /// <summary>
        /// Revit-side worker for setEquations. It applies the queued values to the active document,
        /// and its finally block always ends the caller's wait, even when SetParameters throws.
        /// </summary>
        private void SetParameterInfo(UIApplication uiApplication)
        {
            try
            {
                SetParameterInfoResult = ParameterInfoHandler.SetParameters(uiApplication.ActiveUIDocument.Document);
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
            finally
            {
                setParameterInfoFinished = true;
            }
        }

        /// <summary>
        /// Ignores needAllBodies and passes cadIdsFile on to exportModel2 as the associativity
        /// file.
        /// </summary>
        public override List<string> exportModel3(string cadIdsFile, int needAllBodies)
        {
            LogBridgeCall();
            if (showMethodCallDialogs)
                MessageBox.Show("exportModel3");

            return exportModel2(cadIdsFile);
        }


        /// <summary>
        /// Returns the Rennetor document unit for type 1 (length) or 2 (angle). Any other type
        /// returns "", and so does an exception, which also sets _lastError.
        /// </summary>
        public override string getGeomUnit(int type)
        {
            LogBridgeCall();

            taskDialogDisplayed = false;
            if (SubscribeIdlingAction != null)
                SubscribeIdlingAction();
            ViewUtils.ActivateRevitApplication();

            try
            {
                if (showMethodCallDialogs)
                    MessageBox.Show("getGeomUnit");

                if (type == 1)
                {
                    string lengthUnit = UnitHandler.CurrentRennetorDocumentLengthUnit;
                    return lengthUnit;
                }
                if (type == 2)
                {
                    string angleUnit = UnitHandler.CurrentRennetorDocumentAngleUnit;
                    return angleUnit;
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
                _lastError = "Internal_error";
                _lastErrorDetails = string.Format("Exception when retrieving unit for unit type: {0}", type);
            }

            return "";
        }

        /// <summary>
        /// Feature types are not resolved here; the method always returns null.
        /// </summary>
        public override string queryFeatureType(string featStr)
        {
            LogBridgeCall();

            if (showMethodCallDialogs)
                MessageBox.Show($"queryFeatureType. featStr {featStr}");

            return null;
        }

        /// <summary>
        /// Shows the start-synchronization dialog at most once per request. The flag is set even in
        /// test mode, where the dialog itself is skipped.
        /// </summary>
        private void DisplaySwitchToSynchDialog()
        {
            if (!taskDialogDisplayed)
            {
                taskDialogDisplayed = true;

                string headerText = "Start_Synchronization";
                string text =
                    "Click_OK_to_start_the_synchronization_If_the_synchronization_does_not_start_double-click_one_of_the_floor_plan_or_section_views_in_the_Revit_Project_Browser";

                if (testAutomation == null)
                    errorDialogUtils.ShowInfoDialog(headerText, text, true, "Click here to start the synchronization.");
            }
        }

        /// <summary>
        /// Runs on the Revit side. The location values come first in the result, followed by the
        /// parameter info. For a pending request the finally block always ends the wait in getParameterInfo.
        /// </summary>
        private static void GetParameterInfo(UIApplication uiapp)
        {
            // Revit-side worker for getParameterInfo; it acts only on a pending, unfinished
            // request.
            bool parameterInfoRunning = false;
            try
            {
                if (getParameterInfoRequested && !getParameterInfoFinished && uiapp != null)
                {
                    // The request flag is cleared before the work starts so that a repeated Run
                    // call cannot collect the values twice.
                    getParameterInfoRequested = false;
                    parameterInfoRunning = true;

                    UIDocument activeUiDocument = uiapp.ActiveUIDocument;
                    // A missing active document is reported with the same exception message as a
                    // missing configuration, so both lead to the same error key.
                    if (activeUiDocument == null)
                        throw new NullReferenceException("No active configuration found.");

                    using (Transaction transaction = new Transaction(activeUiDocument.Document))
                    {
                        // Compiles the active configuration before the transaction starts; a
                        // missing configuration throws and no transaction is opened.
                        SetActiveConfiguration(activeUiDocument.Document);

                        transaction.Start("Get parameter info.");

                        // The location values start the result list, and the parameter info, when
                        // not null, is appended after them.
                        parametersReturnValues = ParameterInfoHandler.GetLocation(activeUiDocument.Document);

                        List<string> parameters = ParameterInfoHandler.GetParameterInfo();
                        if (parameters != null)
                            parametersReturnValues.AddRange(parameters);

                        transaction.Commit();
                    }
                }
            }
            catch (NullReferenceException exception)
            {
                Logger.LogException(exception);
                // A return inside a catch still runs the finally block, so the finished flag is
                // set here as well. A NullReferenceException with any other message is only
                // logged.
                if (exception.Message == "No active configuration found.")
                {
                    GetParameterInfoError = "No_active_configuration_found";
                    Logger.LogException(exception);
                    return;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                return;
            }
            finally
            {
                if (parameterInfoRunning)
                {
                    getParameterInfoFinished = true;
                }
            }
        }

        /// <summary>
        /// Requests parameter info from the Revit side and waits for it. It returns null on an
        /// error key, the collected list on success, and an empty list when nothing was collected;
        /// inNames and warning are not used.
        /// </summary>
        public override List<string> getParameterInfo(string[] inNames, ref string warning)
        {
            LogBridgeCall();

            taskDialogDisplayed = false;
            if (SubscribeIdlingAction != null)
                SubscribeIdlingAction();

            ViewUtils.ActivateRevitApplication();

            try
            {
                if (showMethodCallDialogs)
                    MessageBox.Show("getParameterInfo");

                // Cleared first so a list from an earlier request cannot be returned if this run
                // collects nothing.
                parametersReturnValues = null;
                getParameterInfoRequested = true;
                GetParameterInfoAction = GetParameterInfo;



                DateTime now = DateTime.Now;
                // The dialog deadline is 500 ms after the request.
                long oneHalfSecond = now.AddMilliseconds(500).Ticks;
                needsToSwitchForSynchronizing = false;

                while (!getParameterInfoFinished)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();

                    if (testAutomation != null)
                        ViewUtils.ActivateRevitApplication();

                    if (!taskDialogDisplayed)
                    {
                        if (DateTime.Now.Ticks > oneHalfSecond)
                        {
                            DisplaySwitchToSynchDialog();
                            needsToSwitchForSynchronizing = true;
                            taskDialogDisplayed = true;
                        }
                    }
                }

                // Both flags are cleared so the next request waits again.
                getParameterInfoFinished = false;
                getParameterInfoRequested = false;

                // An error key from GetParameterInfo takes priority over any collected values and
                // is consumed here.
                if (!string.IsNullOrWhiteSpace(GetParameterInfoError))
                {
                    _lastError = GetParameterInfoError;
                    GetParameterInfoError = string.Empty;
                    return null;
                }
                else
                    _lastError = string.Empty;

                if (parametersReturnValues != null)
                {
                    return parametersReturnValues;
                }
            }
            catch (NullReferenceException exception)
            {
                if (exception.Message != null)
                    if (exception.Message == "No active configuration found.")
                    {
                        _lastError = "No_active_configuration_found";
                        return null;
                    }
            }

            // Reached when the worker collected nothing, or when a NullReferenceException carried
            // a different message.
            return new List<string>();
        }

        /// <summary>
        /// Only logs the call; association flags have no effect on this side.
        /// </summary>
        public override void setAssocFlags(int assocFlags)
        {
            LogBridgeCall();
            if (showMethodCallDialogs)
                MessageBox.Show("setAssocFlags");

            //Not used in Revit
        }

        public override void setObjectTypeFilter(int objectTypeFilterFlag)
        {
            //Not used in Revit
            LogBridgeCall();
        }

        /// <summary>
        /// Expects at least two entries: document[0] is the document path and document[1] the
        /// configuration name. It returns 1 when that document is active and the configuration is,
        /// or can be made, the selected one, and 0 otherwise.
        /// </summary>
        public override int selectDocument(int arrayLength, string[] document)
        {
            _lastError = string.Empty;
            // The active document matches by equality or by containing document[0], so only the
            // configuration may need to change.
            if (document[0] == ActiveDocument || ActiveDocument.Contains(document[0]))
            {
                if (document[1] == GetActiveConfigurationName())
                {
                    return 1;
                }
                else if (SetActiveConfiguration(document[1]))
                {
                    return 1;
                }
                else
                {
                    _lastError = "The_specified_configuration_can_not_be_found_in_the_Revit_document";
                    return 0;
                }
            }
            else
            {
                // Otherwise the Revit side is asked whether the requested document is open and
                // active, and this call waits for the answer.
                RequestedDocument = document[0];
                setActiveDocumentRequested = true;
                SetActiveDocumentAction = SetActiveDocument;
                long twoseconds;



                DateTime now = DateTime.Now;
                twoseconds = now.AddMilliseconds(500).Ticks;
                needsToSwitchForSynchronizing = false;
                // Unlike the other bridge methods, this call invokes the idling action without a
                // null check.
                SubscribeIdlingAction();

                while (!setActiveDocumentInfoFinished)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();

                    if (testAutomation != null)
                        ViewUtils.ActivateRevitApplication();

                    if (!taskDialogDisplayed)
                    {
                        if (DateTime.Now.Ticks > twoseconds)
                        {
                            DisplaySwitchToSynchDialog();
                            needsToSwitchForSynchronizing = true;
                            taskDialogDisplayed = true;
                        }
                    }
                }

                setActiveDocumentInfoFinished = false;
                setActiveDocumentRequested = false;
                // Only when the requested document turned out to be the active one is the
                // configuration switched, with the same outcome as the branch above.
                if (SetActiveDocumentResult)
                {
                    if (SetActiveConfiguration(document[1]))
                    {
                        return 1;
                    }
                    else
                    {
                        _lastError = "The_specified_configuration_can_not_be_found_in_the_Revit_document";
                        return 0;
                    }
                }
                // The document is open but not active, or not open at all; SetActiveDocument has
                // already set the matching error key.
                return 0;
            }
        }

        /// <summary>
        /// Builds a NUL-separated answer of document and configuration, ending in two NULs.
        /// Example: "C:\p\a.rvt" with configuration "Default" gives "C:\p\a.rvt\0Default\0\0", or
        /// "a.rvt\0Default\0\0" in test mode.
        /// </summary>
        public override string getActiveDocument(int oneWindow)
        {
            _lastError = string.Empty;
            string activeDocument = "";
            if (ActiveDocument != "")
            {
                // Test mode reports only the file name, so tests do not depend on the folder of
                // the test file.
                if (!m_InTestMode)
                    activeDocument = ActiveDocument + '\0';
                else
                    activeDocument = Path.GetFileName(ActiveDocument) + '\0';
                // An exception from GetActiveConfigurationName when no configurations exist is not
                // caught here and reaches the bridge caller.
                activeDocument = activeDocument + GetActiveConfigurationName() + '\0' + '\0';
            }
            else
            {
                _lastError = "No_document_open_in_Revit";
                return null;
            }
            return activeDocument;
        }

        /// <summary>
        /// Opens a model through test automation and returns its result; without test automation it
        /// returns 0.
        /// </summary>
        public override int openModel(string model)
        {
            lock (testCallLock)
            {
                // A '?' anywhere in the path turns on test mode and is stripped, for example
                // "C:\t\a.rvt?" opens "C:\t\a.rvt".
                if (model.Contains("?"))
                {
                    model = model.Replace("?", "");
                    m_InTestMode = true;
                }


                int returnValue = 0;
                LogBridgeCall(model);
                if (testAutomation != null)
                {
                    ViewUtils.ActivateRevitApplication();
                    returnValue = testAutomation.OpenFile(model);
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Saves through test automation when it is loaded; otherwise the method returns 0.
        /// </summary>
        public override int saveModel(string filename)
        {
            lock (testCallLock)
            {
                var returnValue = 0;
                LogBridgeCall();
                if (testAutomation != null)
                {
                    returnValue = testAutomation.SaveAs(filename);
                }
                return returnValue;
            }
        }

        public override int close()
        {
            lock (testCallLock)
            {
                // Closing ends test mode, so getActiveDocument reports full paths again.
                m_InTestMode = false;
                var returnValue = 0;
                LogBridgeCall();
                if (testAutomation != null)
                {
                    ViewUtils.ActivateRevitApplication();
                    returnValue = testAutomation.CloseDocument();
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Asks test automation to exit Revit; without it the call only logs.
        /// </summary>
        public override void quit()
        {
            lock (testCallLock)
            {
                LogBridgeCall();
                if (testAutomation != null)
                {
                    testAutomation.ExitRevit();
                }
            }
        }



        /// <summary>
        /// CallerMemberName fills methodName with the calling method, so openModel logs "Calling
        /// openModel C:\t\a.rvt".
        /// </summary>
        public void LogBridgeCall(string info = "", [CallerMemberName]string methodName = "")
        {
            Logger.Log(string.Format("Calling {0} {1}", methodName, info));
        }

        /// <summary>
        /// Revit-side entry point for parameter reads; does nothing until getParameterInfo has
        /// stored GetParameterInfo as the action.
        /// </summary>
        internal static void RunGetParameterInfo(UIApplication uiapp)
        {
            if (GetParameterInfoAction != null)
                GetParameterInfoAction(uiapp);
        }


        /// <summary>
        /// Written by selectDocument before its wait and matched by SetActiveDocument against open
        /// document paths or titles.
        /// </summary>
        public string RequestedDocument { get; set; }
        /// <summary>
        /// Revit-side entry point for setEquations; it runs the stored SetParameterInfo worker
        /// whenever the delegate is set.
        /// </summary>
        public static void RunSetParameterInfo(UIApplication uiapp)
        {
            if (SetParameterInfoAction != null)
                SetParameterInfoAction(uiapp);
        }

        /// <summary>
        /// Revit-side entry point for selectDocument; does nothing until selectDocument has stored
        /// SetActiveDocument as the action.
        /// </summary>
        internal static void RunSetActiveDocument(UIApplication uiapp)
        {
            if (SetActiveDocumentAction != null)
                SetActiveDocumentAction(uiapp);
        }
    }
}
