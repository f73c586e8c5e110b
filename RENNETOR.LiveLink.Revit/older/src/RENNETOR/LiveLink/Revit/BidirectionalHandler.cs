/*
 * Bridges synchronization requests arriving through the bidirectional service to Revit document
 * work that needs a UIApplication. A bridge method such as setEquations, exportModel2 or
 * getParameterInfo stores a worker delegate and sets a static requested flag. It then polls every
 * 50 ms, pumping Windows messages, until the matching finished flag turns true. The worker runs
 * only when RunExportModel, RunSetParameterInfo or RunGetParameterInfo is called with a
 * UIApplication; it changes the document inside Revit transactions, leaves its results and error
 * keys in static fields and sets the finished flag. If that does not happen soon, the waiting
 * method asks the user to start the synchronization, and test automation loaded by reflection
 * handles the open, save, close and quit calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.GeometryHandling;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Interfaces.Test;
using RENNETOR.LiveLink.Revit.UI;
using RENNETOR.LiveLink.Revit.Utils;
using RENNETOR.LiveLink.Revit.VersionHandling.Utils;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using Rennetor.Bidirectional.Base;
using LiveLinkForRevitUtils.AssocHandling.ConfigurationElements;
using LiveLinkForRevitUtils.SatExport;

namespace RENNETOR.LiveLink.Revit
{
	/// <summary>
	/// Handles bidirectional communication coming from RENNETOR. This class must have the same name and namespace as the equivalent class in RENNETOR.
	/// </summary>
	// ReSharper disable once InconsistentNaming
	class BidirectionalHandler : BidirectionalBase
    {
	    private UIControlledApplication _uiControlledApplication;
		/// <summary>
		/// Shows the dialog asking the user to start the synchronization, and supplies the
		/// localization used for the warning about parameters that were not found.
		/// </summary>
		private readonly IDialogUtils errorDialogUtils;
        /// <summary>
        /// Set to false when a wait starts and to true once that wait has shown the
        /// start-synchronization dialog.
        /// </summary>
        private static bool needsToSwitchForSynchronizing;
        /// <summary>
        /// Hands the result from GetParameterInfo to getParameterInfo: location values first, then
        /// parameter info. It is set to null before each request.
        /// </summary>
        private static List<string> parametersReturnValues;
        /// <summary>
        /// Error keys written by the workers and read, then cleared, by the waiting bridge method;
        /// an empty or whitespace value means success.
        /// </summary>
        private static string exportModeError = string.Empty;
        private static string getParameterInfoError = string.Empty;

        /// <summary>
        /// Export handshake: exportModel2 sets Requested; ExportModel clears it, sets Started when
        /// it begins and sets Finished when done. The waiting loop resets Finished and Requested
        /// after it ends.
        /// </summary>
        internal static bool exportModelRequested = false;
        internal static bool exportModelStarted = false;
        internal static bool exportModelFinished = false;
        /// <summary>
        /// Paths of the files produced by the last export. ExportModel clears it at the start of
        /// each export and exportModel2 returns a copy, never this list itself.
        /// </summary>
        internal static List<string> exportedGeometry = new List<string>();
        /// <summary>
        /// Same handshake for setting parameters: setEquations sets Requested and waits for
        /// Finished, which SetParameterInfo sets in its finally block.
        /// </summary>
        internal static bool setParameterInfoFinished = false;
        internal static bool setParameterInfoRequested;
        /// <summary>
        /// When true, each bridge method first shows a message box with its own name.
        /// </summary>
        private bool showMethodCallDialogs;
        /// <summary>
        /// Handshake for reading parameters between getParameterInfo and GetParameterInfo, used
        /// like the export flags.
        /// </summary>
        public static bool getParameterInfoRequested;
        public static bool getParameterInfoFinished;

	    /// <summary>
	    /// Created in the constructor only when the TestIntegration assembly sits next to this one,
	    /// and null otherwise. A null value enables the start dialog, and the test calls then only
	    /// log and return 0.
	    /// </summary>
	    private ITestAutomation testAutomation;
        /// <summary>
        /// Lets the start-synchronization dialog appear at most once per wait; setEquations,
        /// getGeomUnit and getParameterInfo reset it.
        /// </summary>
        private bool taskDialogDisplayed = false;

        public static string ExportModelError
        {
            get { return exportModeError; }
            set { exportModeError = value; }
        }

        public static string GetParameterInfoError
        {
            get { return getParameterInfoError; }
            set { getParameterInfoError = value; }
        }

        /// <summary>
        /// Written by SetParameterInfo and read by setEquations once the wait ends; it keeps its
        /// previous value if SetParameters throws.
        /// </summary>
        internal static SetParameterInfoResult SetParameterInfoResult { get; set; }

        /// <summary>
        /// Worker delegates assigned by the bridge methods and invoked by the matching Run method.
        /// They stay assigned after the first request, so later Run calls invoke them again.
        /// </summary>
        internal static Action<UIApplication> ExportModelAction { get; set; }
        internal static Action<UIApplication> SetParameterInfoAction { get; set; }
        internal static Action<UIApplication> GetParameterInfoAction { get; set; }

	    /// <summary>
	    /// Holds the export folder that the energy export writes to and that ExportModel scans for
	    /// its output file.
	    /// </summary>
	    public static SynchronizationOptions SynchronizationOptions { get; set; }

        /// <summary>
        /// Settings of the selected configuration, set by SetActiveConfiguration; ExportModel reads
        /// its compiled elements.
        /// </summary>
        public static RENNETOR.LiveLink.Revit.Interfaces.ConfigurationSettings ActiveConfiguration { get; set; }

        /// <summary>
        /// Static so that the static workers can log; each new handler replaces it.
        /// </summary>
        public static ILogger Logger { get; private set; }
        public ViewUtils ViewUtils { get; set; }
	    /// <summary>
	    /// When not null, it runs at the start of setEquations, getGeomUnit and getParameterInfo,
	    /// before Revit is activated.
	    /// </summary>
	    public Action SubscribeIdlingAction { get; private set; }
	    /// <summary>
	    /// Serializes openModel, saveModel, close and quit, so two of them never run on the test
	    /// automation object at once.
	    /// </summary>
	    private object testCallLock = new object();

	    /// <summary>
	    /// Stores the collaborators, prepares the export folder, starts the bidirectional service
	    /// on a fixed named-pipe endpoint and, when its assembly is present, loads test automation.
	    /// A failure while loading test automation is logged and leaves testAutomation null; a
	    /// failure before that try block propagates to the caller.
	    /// </summary>
	    public BidirectionalHandler(UIControlledApplication uiControlledApplication, ILogger logger,
	        IDialogUtils errorDialogUtils, ViewUtils viewUtils, Action subscribeIdlingAction)
        {
	        SubscribeIdlingAction = subscribeIdlingAction;
	        this.errorDialogUtils = errorDialogUtils;
	        Logger = logger;

	        ViewUtils = viewUtils;

	        // A randomly named folder under the temp path is created for exported files; CleanUp
	        // deletes it together with its contents.
	        SynchronizationOptions.ExportFolder = Path.Combine(Path.GetTempPath(),  Path.GetRandomFileName());
            System.IO.Directory.CreateDirectory(SynchronizationOptions.ExportFolder);
            SynchronizationOptions = new SynchronizationOptions(true, true, null);
            StartBidirectionalService("net.pipe://pipe/com.rennetor.bidirectional.llrev.52", "llrev", false);

			_uiControlledApplication = uiControlledApplication;

	        try
	        {
	            // The assembly's simple name is also the namespace of its TestAutomation type, so
	            // the DLL name and the type's full name must match.
	            string testAssemblyName = "RENNETOR.LiveLink.Revit.TestIntegration";
	            string testAssemblyPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
	                testAssemblyName + ".dll");

                // Load a test automation object if the TestIntegration.dll file is in the folder.
        	    if (System.IO.File.Exists(testAssemblyPath))
        	    {
        	        Assembly testAssembly = Assembly.LoadFrom(testAssemblyPath);
        	        Type testAutomationType = testAssembly.GetType(testAssemblyName + ".TestAutomation");
        	        // The type's constructor must accept the application, ViewUtils and logger in
        	        // that order. The as cast gives null when the type does not implement
        	        // ITestAutomation, and a missing type makes CreateInstance throw into the
        	        // catch below.
        	        testAutomation =
        	            Activator.CreateInstance(testAutomationType, new object[] { uiControlledApplication, viewUtils, logger })
        	                as ITestAutomation;
        	    }
        	}
        	catch (Exception ex)
        	{
        	    logger.Log("Exception when setting up test automation");
        	    logger.LogException(ex);
        	}
        }

        /// <summary>
        /// Deletes the export folder recursively; Directory.Delete throws if the folder no longer
        /// exists.
        /// </summary>
        public void CleanUp()
        {
            Directory.Delete(SynchronizationOptions.ExportFolder, true);
        }

        /// <summary>
        /// Sets the named model parameters in Revit and reports the names that were not found as a
        /// warning. The return value is always 1, so callers learn about problems only from
        /// _lastError and _lastWarnings.
        /// </summary>
        public override int setEquations(int nEquations, string[] names, string[] values)
        {
            LogBridgeCall();

            // Clearing the three result strings first means that a call which sets nothing leaves
            // no stale error from an earlier call.
            _lastWarnings = string.Empty;
            _lastErrorDetails = string.Empty;
            _lastError = string.Empty;

            if (showMethodCallDialogs)
            {
                MessageBox.Show("setEquations");
            }
            // Pairs names with values by index, so values needs at least as many entries as names.
            // A duplicate name makes Add throw, and this method does not catch it.
            var parametersToSet = new Dictionary<string, string>();
            for (int i = 0; i < names.Count(); i++)
            {
                parametersToSet.Add(names[i], values[i]);
            }

            // Site location values are removed from both the array and the dictionary, so they are
            // never written and never reported as not found. For example, names {Latitude, Width}
            // leaves only Width. A call holding only location entries skips the wait and returns 1
            // with no warning.
            var locationParameters = new[]
            {
                "Latitude",
                "Longitude",
                "TimeZone",
                "AngleToNorth( from negative Y-axis)",
                "Elevation"
            };
            foreach (string parameterName in locationParameters)
            {
                if (parametersToSet.ContainsKey(parameterName))
                {
                    names = names.Where(n => n != parameterName).ToArray();
                    parametersToSet.Remove(parameterName);
                }
            }

            // The parameters are handed to ParameterInfoHandler before the wait. The finally block
            // always removes them again, even when the wait or the result check throws.
            if (names.Any())
            {
                GeometryHandling.ParameterInfoHandler.SetParametersToUpdate(parametersToSet);
                try
                {
                    try
                    {
                        // The dialog flag is reset for this call. The idling subscription action
                        // then runs and Revit is activated, so the Revit side can call
                        // RunSetParameterInfo.
                        taskDialogDisplayed = false;
                        if (SubscribeIdlingAction != null)
                        {
                            SubscribeIdlingAction();
                        }
                        ViewUtils.ActivateRevitApplication();

                        setParameterInfoRequested = true;
                        SetParameterInfoAction = SetParameterInfo;
                        // After 500 ms without completion the user is asked to start the
                        // synchronization. With test automation loaded, that dialog is suppressed
                        // and Revit is activated again on every 50 ms tick.
                        long displayDialogTicks = DateTime.Now.AddMilliseconds(500).Ticks;
                        needsToSwitchForSynchronizing = false;
                        // Blocks this thread until SetParameterInfo sets the finished flag;
                        // Application.DoEvents keeps Windows messages flowing in the meantime, and
                        // the loop has no timeout.
                        while (!setParameterInfoFinished)
                        {
                            Thread.Sleep(50);
                            Application.DoEvents();
                            if (testAutomation != null)
                            {
                                ViewUtils.ActivateRevitApplication();
                            }

                            if (!taskDialogDisplayed)
                            {
                                if (DateTime.Now.Ticks > displayDialogTicks)
                                {
                                    DisplaySwitchToSynchDialog();
                                    needsToSwitchForSynchronizing = true;

                                    taskDialogDisplayed = true;
                                }
                            }

                        }
                        // Both flags are cleared so the next setEquations starts a fresh
                        // handshake.
                        setParameterInfoFinished = false;
                        setParameterInfoRequested = false;

                        // If there are errors, report them and empty the result.
                        if (SetParameterInfoResult.HasErrors)
                        {
                            _lastError = "Internal_error";
                            SetParameterInfoResult = new SetParameterInfoResult();
                        }
                        else
                        {
                            _lastError = string.Empty;
                        }

                        // The names left are those the handler could not find. If
                        // SetParameterInfoResult is null, reading HasErrors throws into the catch
                        // below, names keeps every requested name, and all of them are reported as
                        // not found.
                        names = SetParameterInfoResult.NamesNotFound.ToArray();
                    }
                    catch (Exception exception)
                    {
                        Logger.LogException(exception);
                    }
                }
                finally
                {
                    ParameterInfoHandler.ResetParametersToUpdate();
                }
            }

            if (names.Any())
            {
                // Joins the names with a comma and a space, so {Width, Depth, Height} becomes
                // Width, Depth, Height. Aggregate needs at least one element, which the Any check
                // guarantees.
                string namesString = names.Aggregate(
                    (first, second) =>
                        string.Format("{0}, {1}", first, second));
                // Reuses a localized message, swapping one product name in its text for Revit and
                // its # placeholder for the joined names.
                string warningMessage =
                    errorDialogUtils.Localization.LocalizeError("The_following_parameters_were_not_found_in_SolidWorks_X")
                        .Replace("SolidWorks", "Revit")
                        .Replace("#", namesString);
                _lastWarnings = warningMessage;
            }
            // Warnings need extra space to be displayed correctly, due to limitation of the LiveLink.
            if (!string.IsNullOrEmpty(_lastWarnings))
            {
                _lastWarnings = _lastWarnings + '\0' + '\0';
            }

            return 1;
        }

	    /// <summary>
	    /// Exports the geometry of the active configuration and returns the paths of the produced
	    /// files, or an empty list with _lastError set when the export reports an error. When an
	    /// associativity file is given, it is read before the export so earlier face labels carry
	    /// over, and it is written back after a successful export.
	    /// </summary>
	    public override List<string> exportModel2(string assocFileName)
        {
            LogBridgeCall();

            _lastError = string.Empty;
            _lastWarnings = string.Empty;
            _lastErrorDetails = string.Empty;

            // A null, empty or nonexistent path, or an empty file, leaves
            // AssocHandler.XMLAssocInformation as it was before this call.
            if (!string.IsNullOrEmpty(assocFileName) && File.Exists(assocFileName))
            {
                string xml = File.ReadAllText(assocFileName);
                if (!string.IsNullOrEmpty(xml))
                {
                    try
                    {
                        // Whitespace is kept as read. The document AssocHandler holds at the end
                        // of the export is written back to this path.
                        XDocument doc = XDocument.Parse(xml, LoadOptions.PreserveWhitespace);
                        AssocHandler.XMLAssocInformation = doc;
                        XElement lastFaceLabelCountElement = doc.Descendants("LastFaceLabelCount").FirstOrDefault();
                        if (lastFaceLabelCountElement != null)
                        {
                            // The stored count seeds the face label counter. A value that is not
                            // an integer throws FormatException, which is logged; the XML document
                            // assigned just above stays in place.
                            int lastFaceLabelCount = int.Parse(lastFaceLabelCountElement.Value);
                            AssocHandler.InititializeFaceLabelCounter(lastFaceLabelCount);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Exception when reading stored associativity information");
                        Logger.LogException(ex);
                    }
                }
            }

            var result = new List<string>();
            if (showMethodCallDialogs)
            {
                MessageBox.Show("exportModel2");
            }
            // Starts the handshake that ExportModel completes. exportModelStarted is reset so the
            // loop keeps activating Revit until the worker begins.
            exportModelRequested = true;
            ExportModelAction = ExportModel;
            // The export allows 2000 ms before the start dialog, against 500 ms for the parameter
            // calls. taskDialogDisplayed is not reset here, so the dialog stays hidden if an
            // earlier call already showed it.
            long displayDialogTicks = DateTime.Now.AddMilliseconds(2000).Ticks;
            needsToSwitchForSynchronizing = false;
            exportModelStarted = false;
            while (!exportModelFinished)
            {
                Thread.Sleep(50);
                Application.DoEvents();

                // Revit is activated on each tick only until the worker reports that it started;
                // after that, the loop just waits for the finished flag.
                if (!exportModelStarted)
                {
                    ViewUtils.ActivateRevitApplication();
                }
                    

                // DisplaySwitchToSynchDialog sets taskDialogDisplayed itself, so this branch fires
                // at most once per wait.
                if (!exportModelStarted && !taskDialogDisplayed)
                {
                    if (DateTime.Now.Ticks > displayDialogTicks)
                    {
                        DisplaySwitchToSynchDialog();
                        needsToSwitchForSynchronizing = true;
                    }
                }
            }
            // The flags are reset before the result is read, so a later export begins a fresh
            // handshake.
            exportModelFinished = false;
            exportModelRequested = false;
            // An error key from ExportModel takes precedence: it moves to _lastError, is cleared,
            // and the empty list is returned. Otherwise the caller gets a copy of
            // exportedGeometry, which is also empty when the worker failed without setting an
            // error.
            if (!string.IsNullOrWhiteSpace(ExportModelError))
            {
                _lastError = ExportModelError;
                ExportModelError = string.Empty;
            }
            else
            {
                result = new List<string>(exportedGeometry);

                if (AssocHandler.XMLAssocInformation != null && !string.IsNullOrEmpty(assocFileName))
                {
                    // Writes the associativity document held after the export back over the file
                    // given by the caller.
                    AssocHandler.XMLAssocInformation.Save(assocFileName);
                }
            }

            // Unlike setEquations, this appends the two NUL padding characters even when there is
            // no warning.
            _lastWarnings = _lastWarnings + '\0' + '\0';

            return result;
        }

	    /// <summary>
	    /// Entry point the Revit side calls with a UIApplication; it does nothing until
	    /// exportModel2 has assigned ExportModelAction.
	    /// </summary>
	    public static void RunExportModel(UIApplication uiApplication)
        {
            if (ExportModelAction != null)
            {
                ExportModelAction(uiApplication);
            }
        }

	    /// <summary>
	    /// Takes the first configuration marked Selected and compiles its elements against the
	    /// document. The NullReferenceException message is compared by getParameterInfo and
	    /// GetParameterInfo, so the text must stay identical.
	    /// </summary>
	    private static void SetActiveConfiguration(Document document)
        {
            Configuration selectedConfiguration =
                AssocHandler.Configurations.Where(c => c.Value.Selected).Select(c => c.Value).FirstOrDefault();

            if (selectedConfiguration == null)
            {
                throw new NullReferenceException("No active configuration found.");
            }

            ActiveConfiguration = selectedConfiguration.Settings;


            // Passing by ref lets CompileElementsForSynchronization replace the compiler instance
            // held in this local.
            IConfigurationSettingsElementsCompiler compiler = new ConfigurationSettingsElementsCompiler(document);
            ActiveConfiguration.CompileElementsForSynchronization(ref compiler);
        }

        /// <summary>
        /// Runs the export inside the Revit API context, in this order: volumes are switched on and
        /// the mass display override is cleared, the active configuration is compiled, masses are
        /// exported through a temporary view, then rooms and their bounding elements. The finally
        /// block publishes the associativity data and sets exportModelFinished. The code after
        /// RestoreSettings removes the temporary views and restores both settings. Only a call made
        /// while exportModelRequested is true and exportModelFinished is false exports; any other
        /// call goes straight to the finally block and the restore step.
        /// </summary>
        private static void ExportModel(UIApplication uiapp)
        {
            string temporaryViewUniqueId = string.Empty;
            string temporaryMassViewUniqueId = string.Empty;

            bool computeVolumes = false;
            bool computeVolumesChanged = false;
            bool exportRunning = false;

            bool displayModeChanged = false;
            // Placeholder until the real override is read inside the transaction below; it is
            // written back only when displayModeChanged is true.
            MassDisplayTemporaryOverrideType originalDisplayMode = new MassDisplayTemporaryOverrideType();

            try
            {
                // exportModelRequested is cleared inside this block, so a second Run call during
                // the same request does not start another export.
                if (exportModelRequested && !exportModelFinished && uiapp != null)
                {
                    // Emptied first so that files from an earlier export are not returned for this
                    // one.
                    exportedGeometry.Clear();
                    // Both flags the waiting loop needs are set here: exportModelStarted stops it
                    // activating Revit, and exportRunning lets the finally block set
                    // exportModelFinished.
                    exportModelRequested = false;
                    exportRunning = true;
                    exportModelStarted = true;
                    ExportModelError = string.Empty;
                    UIDocument uiDocument = uiapp.ActiveUIDocument;
                    try
                    {
                        using (Transaction transactionSet = new Transaction(uiDocument.Document))
                        {
                            Document document = uiDocument.Document;
                            transactionSet.Start("Turn on volume computation settings");

                            // Needed otherwise volumes are not computed.
                            AreaVolumeSettings settings = AreaVolumeSettings.GetAreaVolumeSettings(document);
                            // The original value is remembered, and computeVolumesChanged is set
                            // only after the commit, so the restore step writes it back only when
                            // the change took place.
                            computeVolumes = settings.ComputeVolumes;
                            settings.ComputeVolumes = true;

                            transactionSet.Commit();
                            computeVolumesChanged = true;
                        }

                        // This setting will affect the exported geometry if the user changes the settings for mass visibility in a view.
                        if (uiDocument.Document.MassDisplayTemporaryOverride != MassDisplayTemporaryOverrideType.None)
                        {
                            displayModeChanged = true;
                            using (Transaction transaction = new Transaction(uiDocument.Document))
                            {
                                Document document = uiDocument.Document;
                                transaction.Start("Setting show mass by view settings");
                                // The current override is saved inside the transaction and reset
                                // to None; the restore step puts it back.
                                originalDisplayMode = document.MassDisplayTemporaryOverride;
                                document.MassDisplayTemporaryOverride =
                                    MassDisplayTemporaryOverrideType.None;
                                transaction.Commit();
                            }
                        }

                        using (Transaction transaction = new Transaction(uiDocument.Document))
                        {
                            // Compiling the configuration runs in its own committed transaction,
                            // after the two settings changes above.
                            transaction.Start("Set Active Configuration");
                            SetActiveConfiguration(uiDocument.Document);
                            transaction.Commit();
                        }
                    }
                    catch (NullReferenceException ex)
                    {
                        // Any NullReferenceException in this block, including the one from
                        // SetActiveConfiguration, is reported as no active configuration.
                        // Leaving here still runs the finally below, which marks the export
                        // finished.
                        Logger.LogException(ex);
                        ExportModelError = "No_active_configuration_found";
                        goto RestoreSettings;
                    }
                    catch (Exception ex)
                    {
                        // Any other exception sets no error key, so exportModel2 finishes without
                        // an error and returns the list cleared above, which is then empty.
                        Logger.LogException(ex);
                        goto RestoreSettings;
                    }


                    IMassSynchronization massSynchronization = ActiveConfiguration.CompiledElements.MassSynchronization;
                    // Masses count only when the compiled mass synchronization has at least one
                    // mass element; rooms count only when at least one spatial element id was
                    // compiled.
                    bool containsMasses = massSynchronization != null && massSynchronization.MassElements != null && massSynchronization.MassElements.Count > 0;

                    bool containsRooms = ActiveConfiguration.CompiledElements.SpatialElementsIds != null && ActiveConfiguration.CompiledElements.SpatialElementsIds.Count() > 0;

                    if (!containsMasses && !containsRooms)
                    {
                        Logger.Log("The active configuration contains no rooms or mass elements");
                        // With neither present, the export stops with an error key and nothing is
                        // exported.
                        ExportModelError = "The_active_configuration_is_empty";
                        goto RestoreSettings;
                    }


                    // All association collections are emptied before exporting, so entries from an
                    // earlier export are not carried into this one.
                    AssocHandler.ElementAssocInfos.Clear();
                    AssocHandler.SpatialElementAssocInfos.Clear();
                    AssocHandler.EnergySurfaceAssocInfos.Clear();
                    AssocHandler.EnergyOpeningAssocInfos.Clear();
                    AssocHandler.SurfaceAssocInfos.Clear();
                    
                    if (containsMasses)
                    {
                        // A failure while exporting masses is logged, and the export continues
                        // with rooms.
                        string transactionName = string.Empty;
                        // Export the masses to a SAT file.
                        try
                        {
                            transactionName = "Export Mass Geometry For Synchronization";
                            using (Transaction transaction = new Transaction(uiDocument.Document))
                            {
                                Document document = uiDocument.Document;
                                Logger.Log(transactionName);
                                transaction.Start(transactionName);


                                // A random file name serves as a view name unlikely to clash with
                                // existing views.
                                string viewName = Path.GetRandomFileName();
                                Autodesk.Revit.DB.View view = ViewUtils.GetView(viewName, document);
                                if (view != null)
                                {
                                    // Store the id of the temporary view, so we can delete it after the synchronization.
                                    temporaryMassViewUniqueId = view.UniqueId;
                                    // For synchronization of masses, the masses have to be evaluated as in the master view chosen for the synchronization.
                                    view = ViewUtils.CreateViewForMassSynchronization(document, view, massSynchronization);

                                    // Files returned by the mass export are added as they are; a
                                    // null result adds nothing.
                                    ExportMassesForModelling exportMasses = new ExportMassesForModelling();
                                    List<string> exportedMassFiles = exportMasses.Export(document, view, massSynchronization);
                                    if (exportedMassFiles != null)
                                    {
                                        exportedGeometry.AddRange(exportedMassFiles);
                                    }
                                }
                                // The transaction commits, so the temporary mass view stays in the
                                // document until the restore step deletes it by its unique id.
                                transaction.Commit();
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.LogException(ex);
                        }
                    }

                    using (Transaction transaction = new Transaction(uiDocument.Document))
                    {
                        Document document = uiDocument.Document;
                        transaction.Start("Export Geometry For Synchronization");

                        if (containsRooms)
                        {
                            // The compiled boundary adjacency goes to AssocHandler before the
                            // energy export; the as cast gives null when the compiled object is of
                            // another type.
                            AssocHandler.SpatialElementBoundaryAdjacency = ActiveConfiguration.CompiledElements.SpatialElementsBoundaryAdjacency as SpatialElementsBoundaryAdjacency;
                            try
                            {
                                // A failed energy export is logged, and the element export below
                                // still runs.
                                ExportEnergyGeometryForModelling.Export(uiDocument.Document, SynchronizationOptions, ActiveConfiguration);
                            }
                            catch (Exception ex)
                            {
                                Logger.LogException(ex);
                            }


                            // Configured and room-bounding elements are exported through a second
                            // temporary view only when the configuration holds such elements or
                            // asks for room bounding elements.
                            if (ActiveConfiguration.CompiledElements.ContainsElementsForSynchronization ||
                                ActiveConfiguration.SynchronizeRoomBoundingElements)
                            {
                                string viewName = Path.GetRandomFileName();
                                Autodesk.Revit.DB.View synchView = ViewUtils.GetView(viewName, document);
                                if (synchView != null)
                                {
                                    temporaryViewUniqueId = synchView.UniqueId;
                                    synchView = ViewUtils.CreateViewForSynchronization(document, synchView, ActiveConfiguration);

                                    List<string> exportedElementFiles =
                                        ExportElementsForModelling.ExportElementsIn3DView(uiDocument.Document, synchView,
                                            ActiveConfiguration);

                                    // Add exported files if they don't already exist from the energy export.
                                    if (exportedElementFiles != null)
                                    {
                                        foreach (string file in exportedElementFiles.Where(file => !exportedGeometry.Contains(file)))
                                        {
                                            exportedGeometry.Add(file);

                                            // Each new .sat file brings in a .txt file of the same
                                            // name when one exists, so a.sat adds a.txt. Replace
                                            // changes every .sat in the path, not only the
                                            // extension.
                                            string textFile = file.Replace(".sat", ".txt");
                                            if (File.Exists(textFile))
                                            {
                                                exportedGeometry.Add(textFile);
                                            }
                                        }
                                    }
                                }
                            }

                            // The energy export's combined space-and-surface file, if present in
                            // the export folder, is added together with its .txt companion.
                            foreach (string file in Directory.EnumerateFiles(
                                    SynchronizationOptions.ExportFolder, "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.sat"))
                            {
                                exportedGeometry.Add(file);
                                var textFile = file.Replace(".sat", ".txt");
                                if (File.Exists(textFile))
                                {
                                    exportedGeometry.Add(textFile);
                                }
                            }
                        }

                        // One commit covers the room export and the second temporary view.
                        transaction.Commit();
                    }
                    
                }
            }
            catch (Exception exception)
            {
                // Exceptions outside the inner handlers are logged; control still passes through
                // the finally block to the restore step.
                Logger.LogException(exception);
            }
            finally
            {
                // These steps run even when no export was requested: the debug copy, the
                // LastSynchronization timestamp and the rebuilt associativity XML. Only
                // exportModelFinished depends on an export having started, and setting it releases
                // the waiting exportModel2.
                WriteAssocDebugData();
                AssocHandler.LastSynchronization = DateTime.Now;
                AssocHandler.CreateXmlAssocInformation();
                if (exportRunning)
                {
                    exportModelFinished = true;
                }
            }

        // Reached by the goto statements and, on every other path, after the finally block. Each
        // step checks what was changed, so a skipped export restores nothing. An exception in one
        // step is logged and skips the steps after it.
        RestoreSettings:
            try
            {
                if (uiapp != null && !string.IsNullOrEmpty(temporaryMassViewUniqueId))
                {
                    using (Transaction deleteView = new Transaction(uiapp.ActiveUIDocument.Document))
                    {
                        Document document = uiapp.ActiveUIDocument.Document;
                        deleteView.Start("Delete temporary view for synchronization of masses");
                        document.Delete(document.GetElement(temporaryMassViewUniqueId).Id);
                        deleteView.Commit();
                    }
                }

                if (uiapp != null && !string.IsNullOrEmpty(temporaryViewUniqueId))
                {
                    using (Transaction deleteView = new Transaction(uiapp.ActiveUIDocument.Document))
                    {
                        Document document = uiapp.ActiveUIDocument.Document;
                        deleteView.Start("Delete temporary view for synchronization");
                        document.Delete(document.GetElement(temporaryViewUniqueId).Id);
                        deleteView.Commit();
                    }
                }

                // The using statement is the body of this if, so the volume setting is restored
                // only when it was changed above.
                if (computeVolumesChanged)
                using (Transaction transaction = new Transaction(uiapp.ActiveUIDocument.Document))
                {
                    Document document = uiapp.ActiveUIDocument.Document;
                    transaction.Start("Reset volume computation settings");

                    AreaVolumeSettings settings = AreaVolumeSettings.GetAreaVolumeSettings(document);
                    settings.ComputeVolumes = computeVolumes;

                    transaction.Commit();
                }

                // Restores the mass display override saved before the export.
                if (displayModeChanged)
                {
                    string transactionName = "Resetting show mass settings";
                    Logger.Log(transactionName);
                    using (Transaction transaction = new Transaction(uiapp.ActiveUIDocument.Document))
                    {
                        Document document = uiapp.ActiveUIDocument.Document;
                        transaction.Start(transactionName);
                        document.MassDisplayTemporaryOverride = originalDisplayMode;
                        transaction.Commit();
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
            }
        }

	    /// <summary>
	    /// Worker assigned by setEquations: it applies the parameters handed to
	    /// ParameterInfoHandler and stores the outcome. The finished flag is set in finally, so the
	    /// waiting loop ends even when SetParameters throws.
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
        /// Logs this call and hands cadIdsFile to exportModel2 as the associativity file;
        /// exportModel2 logs a second call entry.
        /// </summary>
        public override List<string> exportModel3(string cadIdsFile, int needAllBodies)
        {
            LogBridgeCall();
            if (showMethodCallDialogs)
            {
                MessageBox.Show("exportModel3");
            }
            return exportModel2(cadIdsFile);
        }
        
        /// <summary>
        /// Debug copies are written only when C:\RennetorTemp exists. Failures are logged and never
        /// stop the export.
        /// </summary>
        private static void WriteAssocDebugData()
        {
            try
            {
                if (Directory.Exists(@"C:\RennetorTemp"))
                {
                    if (AssocHandler.XMLAssocInformation != null)
                    {
                        AssocHandler.XMLAssocInformation.Save(@"C:\RennetorTemp\XmlAssocInformation.xml");
                    }

                    // Each exported file is copied under its file name alone and overwrites any
                    // earlier copy, so two files with the same name from different folders leave
                    // only the last one.
                    foreach (string file in exportedGeometry)
                    {
                        File.Copy(file, @"C:\RennetorTemp\" + Path.GetFileName(file), true);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }

        /// <summary>
        /// Returns the current unit for type 1 (length) or type 2 (angle). Any other type gives an
        /// empty string, as does an exception while reading the unit, which also records
        /// Internal_error.
        /// </summary>
        public override string getGeomUnit(int type)
        {
            LogBridgeCall();

            // Like the other request calls, it resets the dialog flag, runs the idling
            // subscription action and activates Revit before answering.
            taskDialogDisplayed = false;
            if (SubscribeIdlingAction != null)
            {
                SubscribeIdlingAction();
            }
            ViewUtils.ActivateRevitApplication();

            try
            {
                if (showMethodCallDialogs)
                {
                    MessageBox.Show("getGeomUnit");
                }
                if (type == 1)
                {
                    // Length unit.
                    string lengthUnit = UnitHandler.CurrentRennetorDocumentLengthUnit;
                    return lengthUnit;
                }
                if (type == 2)
                {
                    // Angle unit
                    string angleUnit = UnitHandler.CurrentRennetorDocumentAngleUnit;
                    return angleUnit;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);
                _lastError = "Internal_error";
                _lastErrorDetails = string.Format("Exception when retrieving unit for unit type: {0}", type);
            }

            return "";
        }

        /// <summary>
        /// Only logs and returns null for every featStr.
        /// </summary>
        public override string queryFeatureType(string featStr)
        {
            LogBridgeCall();
            if (showMethodCallDialogs)
            {
                MessageBox.Show(string.Format("queryFeatureType. featStr {0}", featStr));
            }
            return null;
        }

        /// <summary>
        /// Shows the start dialog at most once until taskDialogDisplayed is reset. With test
        /// automation loaded, the flag is still set but no dialog appears. The title and content
        /// strings are passed to ShowInfoDialog as they are.
        /// </summary>
        private void DisplaySwitchToSynchDialog()
        {
            if (!taskDialogDisplayed)
            {
                taskDialogDisplayed = true;
                string dialogTitle = ("Start_Synchronization");
                string dialogContent =
                    ("Click_OK_to_start_the_synchronization_If_the_synchronization_does_not_start_double-click_one_of_the_floor_plan_or_section_views_in_the_Revit_Project_Browser");
                if (testAutomation == null)
                {
                    errorDialogUtils.ShowInfoDialog(dialogTitle, dialogContent, true,
                        "Click here to start the synchronization.");
                }
            }
        }

        /// <summary>
        /// Worker assigned by getParameterInfo. It runs only while a request is pending, compiles
        /// the active configuration, and fills parametersReturnValues with the document location
        /// values followed by the parameter info. A missing active document throws the same message
        /// as SetActiveConfiguration, so both become the No_active_configuration_found key. The
        /// finally block sets the finished flag whenever the work started, including after the
        /// early returns.
        /// </summary>
        private static void GetParameterInfo(UIApplication uiapp)
        {
            bool parameterInfoRunning = false;
            try
            {
                if (getParameterInfoRequested && !getParameterInfoFinished && uiapp != null)
                {
                    getParameterInfoRequested = false;
                    parameterInfoRunning = true;
                    UIDocument uiDocument = uiapp.ActiveUIDocument;
                    if (uiDocument == null)
                    {
                        throw new NullReferenceException("No active configuration found.");
                    }
                    using (Transaction transaction = new Transaction(uiDocument.Document))
                    {
                        SetActiveConfiguration(uiDocument.Document);
                        transaction.Start("Get parameter info.");
                        // This approach requires that the active configuration is set before (up).
                        parametersReturnValues = ParameterInfoHandler.GetLocation(uiDocument.Document);
                        List<string> returnValues = ParameterInfoHandler.GetParameterInfo();
                        if (returnValues != null)
                        {
                            parametersReturnValues.AddRange(returnValues);
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (NullReferenceException nre)
            {
                Logger.LogException(nre);
                // Any other NullReferenceException is only logged and leaves no error key, so
                // getParameterInfo returns an empty list when no values were stored.
                if (nre.Message == "No active configuration found.")
                {
                    GetParameterInfoError = "No_active_configuration_found";
                    Logger.LogException(nre);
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
        /// Requests parameter info from the Revit side and waits for it. It returns null with
        /// _lastError set when an error key comes back, the collected list on success, and an empty
        /// list when nothing was stored or when a NullReferenceException with another message
        /// occurs here. Other exceptions propagate to the caller.
        /// </summary>
        public override List<string> getParameterInfo(string[] inNames, ref string warning)
        {
	        LogBridgeCall();

	        taskDialogDisplayed = false;
            if (SubscribeIdlingAction != null)
            {
                SubscribeIdlingAction();
            }
            ViewUtils.ActivateRevitApplication();

            try
            {
                if (showMethodCallDialogs)
                {
                    MessageBox.Show("getParameterInfo");
                }
                // Cleared first so that a result from an earlier call is never returned for this
                // one.
                parametersReturnValues = null;
                getParameterInfoRequested = true;
                GetParameterInfoAction = GetParameterInfo;
                // Same wait as in setEquations: 500 ms before the start dialog, 50 ms ticks and no
                // timeout.
                long displayDialogTicks = DateTime.Now.AddMilliseconds(500).Ticks;
                needsToSwitchForSynchronizing = false;
                while (!getParameterInfoFinished)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                    if (testAutomation != null)
                    {
                        ViewUtils.ActivateRevitApplication();
                    }

                    if (!taskDialogDisplayed)
                    {
                        if (DateTime.Now.Ticks > displayDialogTicks)
                        {
                            DisplaySwitchToSynchDialog();
                            needsToSwitchForSynchronizing = true;

                            taskDialogDisplayed = true;
                        }
                    }

                }
                // The flags are reset before the result is read, so the next call starts a fresh
                // handshake.
                getParameterInfoFinished = false;
                getParameterInfoRequested = false;

                // An error key from the worker moves to _lastError and is cleared; the null return
                // tells the caller that no values exist.
                if (!string.IsNullOrWhiteSpace(GetParameterInfoError))
                {
                    _lastError = GetParameterInfoError;
                    GetParameterInfoError = string.Empty;
                    return null;
                }
                _lastError = string.Empty;

                if (parametersReturnValues != null)
                {
                    return parametersReturnValues;
                }
            }
            catch (NullReferenceException nre)
            {
                // Only the message thrown for a missing configuration maps to the error key; other
                // NullReferenceExceptions fall through to the empty list.
                if (nre.Message != null && nre.Message == "No active configuration found.")
                {
                    _lastError = "No_active_configuration_found";
                    return null;
                }
            }
            return new List<string>();
        }

        /// <summary>
        /// Only logs the call and, when enabled, shows its name.
        /// </summary>
        public override void setAssocFlags(int assocFlags)
        {
            LogBridgeCall();
            if (showMethodCallDialogs)
            {
                MessageBox.Show("setAssocFlags");
            }
        }

        /// <summary>
        /// Only logs the call.
        /// </summary>
        public override void setObjectTypeFilter(int objectTypeFilterFlag)
        {
            LogBridgeCall();
        }

        /// <summary>
        /// Test automation hooks: without test automation, each of these only logs and returns 0.
        /// With it, the call is forwarded under testCallLock and its result returned.
        /// </summary>
        public override int openModel(string model)
        {
	        lock (testCallLock)
            {
                int returnResult = 0;
                // The model path is appended to the log line.
                LogBridgeCall(model);
                if (testAutomation != null)
                {
                    ViewUtils.ActivateRevitApplication();
                    returnResult = testAutomation.OpenFile(model);
                }

                return returnResult;
            }
        }

        public override int saveModel(string filename)
        {
	        lock (testCallLock)
	        {
	            int returnResult = 0;
	            LogBridgeCall();
	            if (testAutomation != null)
	            {
	                returnResult = testAutomation.SaveAs(filename);
	            }
	            return returnResult;
	        }
        }

        public override int close()
        {
	        lock (testCallLock)
            {
                int returnResult = 0;
                LogBridgeCall();
                if (testAutomation != null)
                {
                    ViewUtils.ActivateRevitApplication();
                    returnResult = testAutomation.CloseDocument();
                }
                return returnResult;
            }
        }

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
        /// Writes Calling followed by the caller's member name, which CallerMemberName supplies,
        /// and the optional info. For example, openModel with a.rvt logs Calling openModel a.rvt,
        /// and a call without info ends in a space.
        /// </summary>
        public void LogBridgeCall(string info = "", [System.Runtime.CompilerServices.CallerMemberName] string methodName = "")
        {
            Logger.Log(string.Format("Calling {0} {1}", methodName, info));
        }

        /// <summary>
        /// Entry point the Revit side calls with a UIApplication; it does nothing until
        /// getParameterInfo has assigned GetParameterInfoAction.
        /// </summary>
        internal static void RunGetParameterInfo(UIApplication uiapp)
        {
            if (GetParameterInfoAction != null)
            {
                GetParameterInfoAction(uiapp);
            }
        }

        /// <summary>
        /// Entry point the Revit side calls with a UIApplication; it does nothing until
        /// setEquations has assigned SetParameterInfoAction.
        /// </summary>
        public static void RunSetParameterInfo(UIApplication uiapp)
        {
            if (SetParameterInfoAction != null)
            {
                SetParameterInfoAction(uiapp);
            }
        }

    }
}
