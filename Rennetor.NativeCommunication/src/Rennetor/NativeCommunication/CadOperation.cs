/*
 * Serves CAD operation requests by dispatching each incoming NCadOperation to a handler that calls
 * a native CAD plug-in. Each handler then posts one CadOpReplyCommand back through CommandManager,
 * so that property must be set before HandleOperation runs. A reply carries either HasResult with
 * an optional Result, or Error details. Plug-ins are discovered on first need: the interface
 * libraries under the ext/plug-ins folders are loaded, each gets one or more unique LiveLink
 * operation IDs, and the map is cached and used to resolve every link name. Files produced by
 * exports are remembered per link and deleted when that link is terminated.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Rennetor.Command;
using Rennetor.Logging;
using RallaVik;
using System.Text;
using Rennetor.Communication;
using Rennetor.NData;
using System.IO;

namespace Rennetor.NativeCommunication
{
    public class CadOperation : global::Communication.Communication.ICadOperation
    {
        /// <summary>
        /// Unit selectors passed to CadConnection.GetGeomUnit.
        /// </summary>
        private const int GEOM_UNIT_LENGTH = 1;
        private const int GEOM_UNIT_ANGLE = 2;

        public IBridgeCommandManager CommandManager { get; set; }

        /// <summary>
        /// Maps operation ID to plug-in. It is null until getDynamicOpsInternal first builds it and
        /// is never rebuilt, so libraries added later are not seen by this instance.
        /// </summary>
        private Dictionary<String, PlugIn> dynamicOperations;

        /// <summary>
        /// Per link name, the exported file paths to delete when that link is terminated; a HashSet
        /// keeps a path registered twice from being listed twice.
        /// </summary>
        private Dictionary<String, HashSet<String>> tmpFiles =
            new Dictionary<String, HashSet<String>>();
        private IStatusBarBase statusBar;
        /// <summary>
        /// Set to true by the overrider when the user cancels and reset to false at the start of
        /// every operation.
        /// </summary>
        public Boolean CancelButtonClicked;
        private StatusBarOverrider statusBarOverrider;

        /// <summary>
        /// Member names are sent as the Operation parameter of each reply, so renaming one changes
        /// the value the receiver sees.
        /// </summary>
        enum OperationType
        {
            CAD_TEST_FUNCTION,
            EXPORT_FROM_CAD,
            GET_CAD_CONFIGURATION_PROPERTIES,
            SELECT_CAD_DOCUMENT,
            GET_CAD_ACTIVE_DOCUMENT,
            GET_CAD_GEOM_UNITS,
            GET_CAD_PARAM_INFO,
            QUERY_CAD_FEATURE_TYPE,
            QUERY_CAD_FEATURE_VERSION,
            USES_CAD_IDS_FILE,
            CAD_TERMINATE,
            GET_DYNAMIC_OPS,
            EXTERNAL_CAD_IMPORT
        };

        public CadOperation(IStatusBarBase statusBar)
        {
            this.statusBar = statusBar;

            // Without a status bar no overrider is created, so SetProgress does nothing and
            // cancellation cannot be signalled.
            if (statusBar != null)
            {
                statusBarOverrider = new StatusBarOverrider(this);
            }
        }

        /// <summary>
        /// Clears cancellation and progress before installing, so a previous operation's state does
        /// not carry into the next one.
        /// </summary>
        private void InstallStatusBarOverrider()
        {
            CancelButtonClicked = false;
            if (statusBar != null)
            {
                statusBarOverrider.progress = 0;
                statusBar.SetOverrider(statusBarOverrider);
            }
        }

        public void RemoveStatusBarOverrider()
        {
            if (statusBar != null)
            {
                statusBar.SetOverrider(null);
            }
        }

        /// <summary>
        /// work is a fraction: 0.35 becomes progress 35. The cast truncates, so 0.999 gives 99.
        /// </summary>
        public void SetProgress(double work)
        {
            if (statusBarOverrider != null)
            {
                statusBarOverrider.progress = (int)(work * 100d);
            }
        }

        /// <summary>
        /// Dispatches on the runtime type of the request; the first matching type wins and an
        /// unrecognised type sends no reply. The overrider is removed in finally even if something
        /// throws.
        /// </summary>
        public void HandleOperation(NCadOperation nCadOperation)
        {
            InstallStatusBarOverrider();
            try
            {
                if (nCadOperation is NExportFromCad)
                {
                    NExportFromCad op = nCadOperation as NExportFromCad;
                    exportFromCad(op.LinkName, op.CadIdsFilePath, op.NeedAllBodies,
                        op.ObjectTypeFilter, op.AssocFlags, op.ParamNames, op.ParamValues);
                }
                else if (nCadOperation is NQueryCadFeatureVersion)
                {
                    NQueryCadFeatureVersion op = nCadOperation as NQueryCadFeatureVersion;
                    queryCadFeatureVersion(op.LinkName, op.CadFeature);
                }
                else if (nCadOperation is NQueryCadFeatureType)
                {
                    NQueryCadFeatureType op = nCadOperation as NQueryCadFeatureType;
                    queryCadFeatureType(op.LinkName, op.CadFeature);
                }
                else if (nCadOperation is NSelectDocument)
                {
                    NSelectDocument op = nCadOperation as NSelectDocument;
                    selectDocument(op.LinkName, op.Doc);
                }
                else if (nCadOperation is NGetConfigurationProperties)
                {
                    NGetConfigurationProperties op = nCadOperation as NGetConfigurationProperties;
                    getConfigurationProperties(op.LinkName);
                }
                else if (nCadOperation is NGetActiveDocument)
                {
                    NGetActiveDocument op = nCadOperation as NGetActiveDocument;
                    getActiveDocument(op.LinkName);
                }
                else if (nCadOperation is NGetCadParamInfo)
                {
                    NGetCadParamInfo op = nCadOperation as NGetCadParamInfo;
                    getCadParamInfo(op.LinkName, op.InNames);
                }
                else if (nCadOperation is NGetCadGeomUnits)
                {
                    NGetCadGeomUnits op = nCadOperation as NGetCadGeomUnits;
                    getCadGeomUnits(op.LinkName);
                }
                else if (nCadOperation is NCadTestFunction)
                {
                    NCadTestFunction op = nCadOperation as NCadTestFunction;
                    cadTestFunction(op.LinkName, op.TestFunc, op.Path);
                }
                else if (nCadOperation is NUsesCadIdsFile)
                {
                    NUsesCadIdsFile op = nCadOperation as NUsesCadIdsFile;
                    usesCadIdsFile(op.LinkName);
                }
                else if (nCadOperation is NCadTerminate)
                {
                    NCadTerminate op = nCadOperation as NCadTerminate;
                    cadTerminate(op.LinkName);
                }
                else if (nCadOperation is NCadGetDynamicOps)
                {
                    NCadGetDynamicOps op = nCadOperation as NCadGetDynamicOps;
                    getDynamicOps(op.UsedOperationIDs);
                }
                else if (nCadOperation is NCadRunExternalImport)
                {
                    NCadRunExternalImport op = nCadOperation as NCadRunExternalImport;
                    runExternalImport(op.ClientPath, op.CadType, op.ModelPath,
                        op.ModelSearchDir, op.CadProp);
                }
            }
            finally
            {
                RemoveStatusBarOverrider();
            }
        }

        /// <summary>
        /// Pattern shared by every reply handler: the Operation name is added first, then either
        /// HasResult with an optional Result, or, if anything throws, the Error fields from
        /// setException. The reply is sent in both cases.
        /// </summary>
        private void exportFromCad(String linkName, String cadIdsFilePath, Boolean needAllBodies,
            int objectTypeFilter, int assocFlags, String[] paramNames, String[] paramValues)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.EXPORT_FROM_CAD.ToString());
            String[][] result = null;
            try
            {
                result = exportFromCadInternal(linkName, cadIdsFilePath, needAllBodies,
                    objectTypeFilter, assocFlags, paramNames, paramValues);
                // A null result means the link name is unknown; the reply then says HasResult
                // false without an error.
                cmd.AddParameter("HasResult", result != null);
                if (result != null)
                {
                    cmd.AddParameter("Result", result);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        /// <summary>
        /// Row 0 of the result holds the length unit, then the ids file path as passed or created,
        /// then, for each exported file, its full path followed by its file name; row 1 holds the
        /// collected warnings. E.g. one exported file gives row 0 four entries. Warnings are read
        /// right after each plug-in call so that call's warnings are collected before the next call
        /// runs.
        /// </summary>
        private String[][] exportFromCadInternal(String linkName, String cadIdsFilePath,
            Boolean needAllBodies, int objectTypeFilter, int assocFlags,
            String[] paramNames, String[] paramValues)
        {
            CadConnection con = getCadConnection(linkName);
            if (con == null)
            {
                return null;
            }

            List<String> retVal = new List<String>();
            List<String> warnings = new List<String>();

            // Update global parameters.
            con.SetEquations(paramNames, paramValues);
            appendLastWarnings(con, warnings);

            // First output is geom unit.
            retVal.Add(con.GetGeomUnit(GEOM_UNIT_LENGTH));
            appendLastWarnings(con, warnings);

            // Set the filter to use.
            if (objectTypeFilter >= 0)
            {
                con.SetObjectTypeFilter(objectTypeFilter);
                appendLastWarnings(con, warnings);
            }
            if (assocFlags >= 0)
            {
                con.SetAssocFlags(assocFlags);
                appendLastWarnings(con, warnings);
            }

            // Check if the plug-in uses the identifier file, and prepare one.
            bool usesCadIdsFile = con.UsesCadIdsFile();
            appendLastWarnings(con, warnings);
            if (usesCadIdsFile)
            {
                try
                {
                    // An empty path means the caller supplied none, so a new temporary path is
                    // made; a non-empty path that does not exist is created as an empty file.
                    if (cadIdsFilePath.Length == 0)
                    {
                        cadIdsFilePath = createCadIdsFile(linkName);
                    }
                    else if (!File.Exists(cadIdsFilePath))
                    {
                        // Heuristic to create new file before letting the plug-in write to it.
                        // In principle not needed, but it seems safer considering there may be
                        // more primitive plug-ins that do not overwrite the file.
                        using (File.Create(cadIdsFilePath)) { };
                    }
                }
                catch (IOException e)
                {
                    // IO failures are rethrown as CsException, so they reach the reply as an error
                    // message.
                    throw new CsException(e.Message);
                }
            }
            // Added even when the plug-in does not use an ids file, so the path always takes the
            // second slot of row 0.
            retVal.Add(cadIdsFilePath);

            // Tell the plug-in about the directory where it can create additional files.
            try
            {
                // Only an IOException is tolerated here; any other exception ends the export with
                // an error reply.
                con.SetTempDir(SystemUtil.GetTempDir());
                appendLastWarnings(con, warnings);
            }
            catch (IOException)
            {
                // The plug-in is probably not prepared for being given a temp dir,
                // so just keep going.
            }

            // ExportModel throws on an empty list, so every successful export contributes at least
            // one path and name pair.
            String[] result = con.ExportModel(cadIdsFilePath, needAllBodies);
            appendLastWarnings(con, warnings);
            for (int i = 0; i < result.Length; i++)
            {
                retVal.Add(result[i]);
                retVal.Add(SystemUtil.GetFileName(result[i], true));
                // Each exported file is tracked for deletion when this link is terminated.
                registerTempFile(linkName, result[i]);
            }

            return new String[][] { retVal.ToArray(), warnings.ToArray() };
        }

        private static void appendLastWarnings(CadConnection con, List<String> warnings)
        {
            // Appends in the order the plug-in reports them, after any warnings already collected.
            foreach (String warn in con.GetLastWarnings())
            {
                warnings.Add(warn);
            }
        }

        /// <summary>
        /// Returns a temporary path with prefix cadids and extension .dat.
        /// </summary>
        private String createCadIdsFile(String linkName)
        {
            return SystemUtil.GetTempFilePath("cadids", ".dat");
        }

        /// <summary>
        /// Creates the set for a link on first use; adding the same path again has no effect.
        /// </summary>
        private void registerTempFile(String linkName, String fileName)
        {
            HashSet<String> names;
            tmpFiles.TryGetValue(linkName, out names);
            if (names == null)
            {
                names = new HashSet<String>();
                tmpFiles.Add(linkName, names);
            }
            names.Add(fileName);
        }

        private void queryCadFeatureVersion(String linkName, String cadFeature)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.QUERY_CAD_FEATURE_VERSION.ToString());
            // A nullable result separates an unknown link (HasResult false) from a real version
            // number, which may be 0.
            int? result = null;
            try
            {
                CadConnection con = getCadConnection(linkName);
                if (con != null)
                {
                    result = con.QueryFeatureVersion(cadFeature);
                }
                cmd.AddParameter("HasResult", result.HasValue);
                if (result.HasValue)
                {
                    cmd.AddParameter("Result", result.Value);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        private void queryCadFeatureType(String linkName, String cadFeature)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.QUERY_CAD_FEATURE_TYPE.ToString());
            String result = null;
            try
            {
                CadConnection con = getCadConnection(linkName);
                if (con != null)
                {
                    // A null type from the plug-in is reported the same way as an unknown link:
                    // HasResult false, no error.
                    result = con.QueryFeatureType(cadFeature);
                }
                cmd.AddParameter("HasResult", result != null);
                if (result != null)
                {
                    cmd.AddParameter("Result", result);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        private void getConfigurationProperties(String linkName)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.GET_CAD_CONFIGURATION_PROPERTIES.ToString());
            String[] result = null;
            try
            {
                CadConnection con = getCadConnection(linkName);
                if (con != null)
                {
                    // A null array from the plug-in is also reported as HasResult false.
                    result = con.GetConfigurationProperties();
                }
                cmd.AddParameter("HasResult", result != null);
                if (result != null)
                {
                    cmd.AddParameter("Result", result);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        private void selectDocument(String linkName, String[] doc)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.SELECT_CAD_DOCUMENT.ToString());
            try
            {
                CadConnection con = getCadConnection(linkName);
                if (con != null)
                {
                    // There is no value to return, so Result is true whenever the link was found
                    // and SelectDocument did not throw.
                    con.SelectDocument(doc);
                }
                cmd.AddParameter("HasResult", con != null);
                if (con != null)
                {
                    cmd.AddParameter("Result", true);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        private void getActiveDocument(String linkName)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.GET_CAD_ACTIVE_DOCUMENT.ToString());
            String[] result = null;
            try
            {
                CadConnection con = getCadConnection(linkName);
                if (con != null)
                {
                    // An empty document array becomes an error reply through CadConnection, not an
                    // empty result.
                    result = con.GetActiveDocument();
                }
                cmd.AddParameter("HasResult", result != null);
                if (result != null)
                {
                    cmd.AddParameter("Result", result);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        private void getCadParamInfo(String linkName, String[] inNames)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.GET_CAD_PARAM_INFO.ToString());
            String[][] result = null;
            try
            {
                CadConnection con = getCadConnection(linkName);
                if (con != null)
                {
                    result = con.GetParameterInfo(inNames);
                    // Guarantees that a found link always reports a result.
                    if (result == null)
                    {
                        result = new String[0][];
                    }
                }
                cmd.AddParameter("HasResult", result != null);
                if (result != null)
                {
                    cmd.AddParameter("Result", result);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        private void getCadGeomUnits(String linkName)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.GET_CAD_GEOM_UNITS.ToString());
            String[] result = null;
            try
            {
                CadConnection con = getCadConnection(linkName);
                if (con != null)
                {
                    // Second output is angle unit.
                    String angleUnit;
                    // The version gates the angle query: 2 or higher asks the plug-in with
                    // GEOM_UNIT_ANGLE, 1 or lower uses the fixed value. The reply is {length unit,
                    // angle unit}.
                    int version = con.QueryFeatureVersion("getGeomUnit");
                    if (version > 1)
                    {
                        angleUnit = con.GetGeomUnit(GEOM_UNIT_ANGLE);
                    }
                    else
                    {
                        // Older interfaces only use degrees.
                        angleUnit = "deg";
                    }
                    // First output is length unit.
                    result = new String[] { con.GetGeomUnit(GEOM_UNIT_LENGTH), angleUnit };
                }
                cmd.AddParameter("HasResult", result != null);
                if (result != null)
                {
                    cmd.AddParameter("Result", result);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        private void cadTestFunction(String linkName, int testFunc, String path)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.CAD_TEST_FUNCTION.ToString());
            bool? ok = null;
            try
            {
                CadConnection con = getCadConnection(linkName);
                if (con != null)
                {
                    // testFunc selects the call: 0 closes, 1 opens path, 2 saves to path, 3 quits.
                    // Any other value leaves ok null, so the reply reports no result. OpenModel
                    // throws on failure instead of returning false, so reaching the next line
                    // means success.
                    switch (testFunc)
                    {
                        case 0:
                            ok = con.Close();
                            break;
                        case 1:
                            con.OpenModel(path);
                            ok = true;
                            break;
                        case 2:
                            ok = con.SaveModel(path);
                            break;
                        case 3:
                            ok = con.Quit();
                            break;
                    }
                }
                cmd.AddParameter("HasResult", ok.HasValue);
                if (ok.HasValue)
                {
                    cmd.AddParameter("Result", ok.Value);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        private void usesCadIdsFile(String linkName)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.USES_CAD_IDS_FILE.ToString());
            String[] result = null;
            try
            {
                CadConnection con = getCadConnection(linkName);
                if (con != null)
                {
                    bool usesCadIdsFile = con.UsesCadIdsFile();
                    // The reply pairs yes or no with a newly prepared ids file path, or an empty
                    // string when the plug-in does not use one.
                    String cadIdsFilePath = usesCadIdsFile ? createCadIdsFile(linkName) : "";
                    result = new String[] {
						      usesCadIdsFile ? "yes" : "no",
						      cadIdsFilePath
					    };
                }
                cmd.AddParameter("HasResult", result != null);
                if (result != null)
                {
                    cmd.AddParameter("Result", result);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        /// <summary>
        /// Deletes the link's exported files first, ignoring any deletion failure, and forgets the
        /// whole set even if some deletions failed; then terminates the plug-in. The reply never
        /// carries a result, only an error if lookup or Terminate throws.
        /// </summary>
        private void cadTerminate(String linkName)
        {
            HashSet<String> names;
            tmpFiles.TryGetValue(linkName, out names);
            if (names != null)
            {
                foreach (String fileName in names)
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch (Exception)
                    {
                        // Ignore.
                    }
                }
                tmpFiles.Remove(linkName);
            }
            {
                CadOpReplyCommand cmd = new CadOpReplyCommand();
                cmd.AddParameter("Operation", OperationType.CAD_TERMINATE.ToString());
                try
                {
                    CadConnection con = getCadConnection(linkName);
                    if (con != null)
                    {
                        con.Terminate();
                    }
                    cmd.AddParameter("HasResult", false);
                }
                catch (Exception e)
                {
                    setException(cmd, e);
                }
                CommandManager.RunAndWait(cmd);
            }
        }

        private void getDynamicOps(String[] usedOperationIDs)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.GET_DYNAMIC_OPS.ToString());
            String[] result = null;
            try
            {
                Dictionary<String, PlugIn> map = getDynamicOpsInternal(usedOperationIDs);
                if (map != null)
                {
                    List<String> list = new List<String>();
                    // Flattens the map into alternating entries, operation ID then display name,
                    // e.g. {id1, name1, id2, name2}.
                    foreach (KeyValuePair<String, PlugIn> pair in map)
                    {
                        list.Add(pair.Key);
                        list.Add(pair.Value.PluginName);
                    }
                    result = list.ToArray();
                }
                cmd.AddParameter("HasResult", result != null);
                if (result != null)
                {
                    cmd.AddParameter("Result", result);
                }
            }
            catch (Exception e)
            {
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        /// <summary>
        /// Builds the map only once; later calls return the cached map and ignore usedOperationIDs,
        /// which is why getCadConnection can pass an empty array. IDs given by the first caller are
        /// reserved so new IDs do not collide with them.
        /// </summary>
        private Dictionary<String, PlugIn> getDynamicOpsInternal(String[] usedOperationIDs)
        {
            if (dynamicOperations == null)
            {
                // Runs before any plug-in library is loaded, so a variable it sets is already in
                // the process environment when they load.
                setupProEEnvironment();

                Dictionary<String, PlugIn> map = new Dictionary<String, PlugIn>();
                // Include all pre-existing IDs to avoid clashes.
                HashSet<String> used = new HashSet<String>(usedOperationIDs);
                foreach (CadConnection liveLink in getLiveLinks())
                {
                    String name = liveLink.GetName();
                    createUniqueOperationID(liveLink, name, true, used, map);
                    // Alias for backwards compatibility. Must create both canonized and uncanonized
                    // versions to be compatible with older versions.
                    if (name == "PTC Pro/ENGINEER")
                    {
                        createUniqueOperationID(liveLink, "Pro/ENGINEER", false, used, map);
                        createUniqueOperationID(liveLink, "Pro/ENGINEER", true, used, map);
                    }
                    else if (name == "PTC Creo Parametric")
                    {
                        createUniqueOperationID(liveLink, "Creo Parametric", false, used, map);
                        createUniqueOperationID(liveLink, "Creo Parametric", true, used, map);
                    }
                    else if (name == "SOLIDWORKS")
                    {
                        createUniqueOperationID(liveLink, "SolidWorks", true, used, map);
                    }
                }
                dynamicOperations = map;
            }
            return dynamicOperations;
        }

        /// <summary>
        /// Tries the plain name first, then appends 2, 3 and so on until the ID is free; e.g. if
        /// LiveLinkFoo is taken, Foo becomes Foo2 with ID LiveLinkFoo2. Every new ID is added to
        /// used, so the Add into dynOps cannot meet a key that used does not already know.
        /// </summary>
        private static void createUniqueOperationID(CadConnection conn, String name,
            Boolean canonize, HashSet<String> used, Dictionary<String, PlugIn> dynOps)
        {
            int counter = 2;
            String dispName = name, operationID = PlugIn.CreateOperationID(name, canonize);
            while (used.Contains(operationID))
            {
                dispName = name + counter++;
                operationID = PlugIn.CreateOperationID(dispName, canonize);
            }
            used.Add(operationID);
            dynOps.Add(operationID, new PlugIn(dispName, conn));
        }

        /// <summary>
        /// The root comes from the cs.proeroot system property, and only when that is absent from
        /// the lightweight preferences. If it names an existing directory and the executable is
        /// found beneath it, PRO_COMM_MSG_EXE is set for this process; otherwise nothing changes.
        /// </summary>
        private static void setupProEEnvironment()
        {
            LightweightPreferences lpref = new LightweightPreferences();
            String proERoot = SystemUtil.GetProperty("cs.proeroot");
            if (proERoot == null &&
                !lpref.NameToValue.TryGetValue("livelinks.proe.proeroot", out proERoot))
            {
                proERoot = null;
            }
            String execPath = null;
            if (proERoot != null && proERoot.Length > 0 &&
                Directory.Exists(proERoot))
            {
                execPath = getProECommMsgExeLocation(proERoot);
            }
            if (execPath != null)
            {
                Environment.SetEnvironmentVariable("PRO_COMM_MSG_EXE", execPath);
            }
        }

        /// <summary>
        /// Checks two platform subfolders in a fixed order and returns the first existing
        /// executable, or null if neither exists.
        /// </summary>
        private static String getProECommMsgExeLocation(String proEDir)
        {
            String path = Path.Combine(proEDir, "i486_nt", "obj", "pro_comm_msg.exe");
            if (File.Exists(path))
            {
                return path;
            }
            path = Path.Combine(proEDir, "x86e_win64", "obj", "pro_comm_msg.exe");
            if (File.Exists(path))
            {
                return path;
            }
            return null;
        }

        private void runExternalImport(String clientPath, String cadType,
            String modelPath, String modelSearchDir, String[] cadProp)
        {
            CadOpReplyCommand cmd = new CadOpReplyCommand();
            cmd.AddParameter("Operation", OperationType.EXTERNAL_CAD_IMPORT.ToString());
            String[][] result = null;
            String logFile = null;
            try
            {
                // The log path is made before the import so that, when a CsException is thrown, it
                // can be attached as TranslationLogFile to the error reply.
                logFile = SystemUtil.GetTempFilePath("tmp", ".log");
                ExternalCadImport externalImport = new ExternalCadImport(this);
                result = externalImport.runExternalImport(clientPath, cadType, modelPath,
                    modelSearchDir, cadProp, logFile);
                cmd.AddParameter("HasResult", result != null);
                if (result != null)
                {
                    cmd.AddParameter("Result", result);
                }
            }
            catch (Exception e)
            {
                if (e is CsException)
                {
                    CsException csEx = (CsException)e;
                    if (logFile != null)
                    {
                        csEx.AddParameterPair("TranslationLogFile", logFile);
                    }
                }
                setException(cmd, e);
            }
            CommandManager.RunAndWait(cmd);
        }

        /// <summary>
        /// Error always carries the message. For a CsException, its first parameter-pair list is
        /// also sent as two parallel rows, names then values, e.g. {{Detail, Detail}, {a, b}}.
        /// </summary>
        private void setException(CadOpReplyCommand cmd, Exception ex)
        {
            cmd.AddParameter("Error", ex.Message);
            if (ex is CsException)
            {
                List<Tuple<String, String>> pairs = ((CsException)ex).ParameterPairs[0];
                List<String> names = new List<String>();
                List<String> values = new List<String>();
                for (int i = 0; i < pairs.Count; i++)
                {
                    names.Add(pairs[i].Item1);
                    values.Add(pairs[i].Item2);
                }
                cmd.AddParameter("ErrorParamPairs", new String[][] { names.ToArray(), values.ToArray() });
            }
        }

        /// <summary>
        /// Plug-ins from the installation root come first, then those under its test subfolder, so
        /// a name found in both gets a numbered ID for the second.
        /// </summary>
        private List<CadConnection> getLiveLinks()
        {
            String root = SystemUtil.GetCsRoot();
            List<CadConnection> ll = getLiveLinks(root);
            ll.AddRange(getLiveLinks(Path.Combine(root, "test")));
            return ll;
        }

        private List<CadConnection> getLiveLinks(String csRoot)
        {
            List<CadConnection> list = new List<CadConnection>();
            String plugInsDir = Path.Combine(csRoot, "ext", "plug-ins");
            if (!Directory.Exists(plugInsDir))
            {
                return list;
            }

            String[] dirs = Directory.GetDirectories(plugInsDir);
            Array.Sort(dirs);
            for (int i = 0; i < dirs.Length; i++)
            {
                if (!Directory.Exists(dirs[i]))
                {
                    continue;
                }
                String archDir = Path.Combine(dirs[i], SystemUtil.GetArch());
                if (!Directory.Exists(archDir))
                {
                    continue;
                }
                String[] interfaces = Directory.GetFiles(archDir, "*.DLL");
                Array.Sort(interfaces);
                for (int j = 0; j < interfaces.Length; j++)
                {
                    try
                    {
                        CadConnection con = new CadConnection(interfaces[j]);
                        String name = con.GetName();
                        if (name == null || name.Length == 0)
                        {
                            continue;
                        }
                        Logger.Log("Found LiveLinkCad: " + name);
                        list.Add(con);
                    }
                    catch (Exception e)
                    {
                        Logger.Log("LiveLinkCAD: Problem loading " + interfaces[j]
                            + "\n" + e.Message);
                    }
                }
            }
            return list;
        }

        private CadConnection getCadConnection(String linkName)
        {
            if (linkName == null)
            {
                return null;
            }
            PlugIn plugIn;
            // The first call may trigger plug-in discovery; a null or unknown name yields null,
            // which handlers report as HasResult false.
            getDynamicOpsInternal(new String[] { }).TryGetValue(linkName, out plugIn);
            if (plugIn == null)
            {
                return null;
            }
            return plugIn.Connection;
        }

        private class PlugIn
        {
            public CadConnection Connection;
            public String PluginName;

            public PlugIn(String pluginName, CadConnection connection)
            {
                PluginName = pluginName;
                Connection = connection;
            }

            /// <summary>
            /// With canonize, keeps ASCII letters anywhere and digits only after at least one kept
            /// character, dropping everything else; e.g. "My CAD 3" becomes "MyCAD3" and "3D Tool"
            /// becomes "DTool". Without it the name is used as is. Both get the LiveLink prefix.
            /// </summary>
            public static String CreateOperationID(String name, Boolean canonize)
            {
                if (canonize)
                {
                    StringBuilder normalizedName = new StringBuilder(30);
                    for (int i = 0; i < name.Length; i++)
                    {
                        char ch = name[i];
                        if ((ch >= 'A' && ch <= 'Z') ||
                            (ch >= 'a' && ch <= 'z') ||
                            (normalizedName.Length > 0 && ch >= '0' && ch <= '9'))
                        {
                            normalizedName.Append(ch);
                        }
                    }
                    name = normalizedName.ToString();
                }
                return "LiveLink" + name;
            }
        }

        /// <summary>
        /// The status bar reads progress from this object, and cancellation is written into the
        /// parent's CancelButtonClicked field.
        /// </summary>
        private class StatusBarOverrider : IStatusBarOverrider
        {
            private CadOperation parent;
            public int progress;

            public StatusBarOverrider(CadOperation parent)
            {
                this.parent = parent;
            }

            public void CancelButtonClicked()
            {
                parent.CancelButtonClicked = true;
            }

            public int GetProgress()
            {
                return progress;
            }
        }
    }
}
