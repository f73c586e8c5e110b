/*
 * Connects outside callers to the desktop in both directions. Incoming server and test commands go
 * to geometry, file and test callback objects, each created on first use. Outgoing requests go to
 * the IDesktopUtils given through SetDesktopUtils, mostly as named bridge commands built from
 * name/value string pairs. SetDesktopUtils must run before any forwarding method or callback
 * property is used, because each of them reads the desktopUtils field. The main window view and
 * the command-line arguments are static, so every bridge instance shares one copy of each.
 */
using System;
using RallaVik;

/// <summary>
/// The bridge allows external processes or other Desktop clients to send commands to the Desktop.
/// The bridge supplies call backs for each command.
/// </summary>
namespace MineLia
{
    public class ExternalBridge
    {

        /// <summary>
        /// Set by Init and cleared by PopMainWindowView, so it holds a view only between those two
        /// calls.
        /// </summary>
        private static IMainWindowView mainWindowView = null;
 
        private static string[] commandLineArgs;
        
        /// <summary>
        /// Stays null until SetDesktopUtils runs, so any forwarding call made before then throws
        /// NullReferenceException.
        /// </summary>
        private IDesktopUtils desktopUtils;
        
        /// <summary>
        /// Invoked once, with the new GeomCallback, when the GeomCallback property is first read;
        /// assigning the hook later does not reach an already created callback.
        /// </summary>
        public Action<GeomCallback> SetGeometryCallbacks;
        
        private GeomCommunicator geomCommunicator;

        public Action<String> UpdateToolBarContext { get; set; }

        public GeomCommunicator GeomCommunicator
        {
            get
            {
                // Created on first read with whatever desktopUtils holds at that moment; a later
                // SetDesktopUtils does not reach the cached instance.
                if (geomCommunicator == null)
                {
                    geomCommunicator = new GeomCommunicator(desktopUtils);
                }
                return geomCommunicator;
            }
        }

        private GeomCallback geomCallback;

        public GeomCallback GeomCallback
        {
            get
            {
                if (geomCallback == null)
                {
                    geomCallback = new GeomCallback(desktopUtils);
                    // The hook runs only inside this creation branch, and the field is never
                    // reset, so it fires at most once per bridge.
                    if (SetGeometryCallbacks != null)
                    {
                        SetGeometryCallbacks.Invoke(geomCallback);
                    }
                }
                return geomCallback;
            }
        }

        private FileCallback fileCallback;
        private TestCallback testCallback;


        private ExternalPreferenceHandler externalPreferenceHandler;

        /// <summary>
        /// Like SetGeometryCallbacks, runs only once, when the FileCallback is first created.
        /// </summary>
        public Action<FileCallback> SetFileCallbacks;

        public Action<TestCallback> SetTestCallbacks;

        public FileCallback FileCallback
        {
            get
            {
                if (fileCallback == null)
                {
                    fileCallback = new FileCallback(desktopUtils);
                    if (SetFileCallbacks != null)
                    {
                        SetFileCallbacks.Invoke(fileCallback);
                    }
                }
                return fileCallback;
            }
        }

        public TestCallback TestCallback
        {
            get
            {
                if (testCallback == null)
                {
                    testCallback = new TestCallback(desktopUtils);
                    if (SetTestCallbacks != null)
                    {
                        SetTestCallbacks.Invoke(testCallback);
                    }
                }
                return testCallback;
            }
        }

	/// <summary>
	/// Create the file user manager if it does not exist
	/// and add a user
	/// </summary>
	public static void AddUser(String userName)
	{
	    FileUserManager fileUserManager = new FileUserManager();
	    byte[] randomBytes = new byte[16];
	    using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
	    {
	        rng.GetBytes(randomBytes);
	    }
	    // The password is the user name followed by the 16 random bytes as hex: BitConverter gives
	    // pairs such as 0A-1F, and removing the dashes leaves 32 hex characters.
	    String password = userName + BitConverter.ToString(randomBytes).Replace("-", "");
            // The combined string is passed through SecurityUtil.Encrypt as a char array, and the
            // result is stored under the user name, overwriting any earlier entry for that name.
            password = new string(SecurityUtil.Encrypt(password.ToCharArray()));
            fileUserManager.UserToPassword[userName] = password;
	    // Nothing here reads desktopUtils, so this static method does not depend on
	    // SetDesktopUtils having run.
	    fileUserManager.Save();
        }

        public ExternalPreferenceHandler PreferenceHandler
        {
            get
            {
                if (externalPreferenceHandler == null)
                {
                    externalPreferenceHandler = new ExternalPreferenceHandler(desktopUtils);
                }
                return externalPreferenceHandler;
            }
        }

        public ExternalBridge()
        {
        }

         /// <summary>
        /// Callback after a client has sent a question to the server
        /// </summary>
        public void HandleServerCommand(String command, String[] parameters, int [] [] intMatrix)
        {
            // Commands are matched by exact, case-sensitive equality; an unknown command falls
            // through every branch and is dropped, and a null command throws.
            if (command.Equals("IsGeomPresentInHost"))
            {
                // long.Parse throws for non-numeric text or values beyond the Int64 range, and a
                // short parameters array throws too, so malformed input aborts the command.
                GeomCallback.IsGeomPresentInHost(long.Parse(parameters[0]), intMatrix);
            }
            else if (command.Equals("TransferGeometryToCad"))
            {
                GeomCallback.TransferGeometryToCad(parameters[0], System.Int64.Parse(parameters[1]));
            }
            else if (command.Equals("OpenModelLibraryModel"))
            {
                FileCallback.OpenModelLibraryModel(parameters[0]);
            }
	    else if (command.Equals("SaveChanges"))
	    {
		FileCallback.SaveChanges();
	    }
        }

        /// <summary>
        /// Test Code
        /// Callback after a client has sent a test command to the server
        /// </summary>
        public void HandleTestCommand(String command, String[] parameters)
        {
            // Every test command, whatever its name, is passed to ExecuteTestCall; the
            // TestCallback property creates the handler on first use.
            TestCallback.ExecuteTestCall(command, parameters);
        }

        public static IMainWindowView PopMainWindowView()
        {
            // Reads the view and then clears it, so a second call returns null until Init stores a
            // view again.
            IMainWindowView retVal = mainWindowView;
            mainWindowView = null;
            return retVal;
        }

	/// <summary>
        /// Initializes the 3D cad context
        /// </summary>
        public static void Start(IMainWindowView view, string port, string host)
        {
            // Create the cad context
            if (!Cadcontext.CadContext3D.initContext(SystemUtil.GetProperty("cs.3dlogfile", "")))
            {
                // Reached when initContext reports failure; the log file path comes from the
                // cs.3dlogfile system property.
                throw new Exception("Cannot initiate cad context");
            }
        }

        /// <summary>
        /// Initialization method for RENNETOR Desktop event handling
        /// </summary>
        /// <param name="mainWindow"> mainWindow </param>
        public static void Init(IMainWindowView mainWindow)
        {
            mainWindowView = mainWindow;
        }
	
        public void SetDesktopUtils(IDesktopUtils desktopUtils)
        {
            // Must run before the lazy properties are first read, because they capture this value
            // when they create their objects.
            this.desktopUtils = desktopUtils;
        }

        public static string GetIconsRoot()
        {
            return SystemUtil.GetIconsRoot();
        }

        public static String[] GetCommandLineArgs()
        {
            return commandLineArgs;
        }

        public static void SetCommandLineArgs(String[] commandLineArgs)
        {
            // Stores the array reference itself, which every instance then shares through the
            // static field.
            ExternalBridge.commandLineArgs = commandLineArgs;
        }

        public void RunAction(String actionTag)
        {
            try
            {
                // Any exception from the action is swallowed, so the caller gets no signal that it
                // failed.
                desktopUtils.RunAction(actionTag);
            }
            catch (Exception)
            {
                // Deliberately ignore
            }
        }

        public void CloseDesktopView(IDesktopView desktopView, bool silent)
        {
            // A null view is a no-op and is never passed on to the desktop.
            if (desktopView != null)
            {
                desktopUtils.CloseDesktopView(desktopView, silent);
            }
        }

        public void LeaveFullWindowMode()
        {
            desktopUtils.LeaveFullWindowMode();
        }

        public static string GetRennetorVersion()
        {
            return SystemUtil.GetFullVersionNumberString();
        }

        public void SetPreference(String preferenceName, String preferenceValue)
        {
            PreferenceHandler.SetPreference(preferenceName, preferenceValue);
        }

        public void SavePreferences()
        {
            PreferenceHandler.SavePreferences();
        }

        public String SetExternalSaveData(string clientSaveDirectory, string[] clientFullFilePaths)
        {
            // Uses the array overload: the client paths travel as one named array, SavePaths,
            // followed by the SaveDirectory pair, and the reply string is returned unchanged.
            return (desktopUtils.RunBridgeCommandAndWait("SetExternalSaveData",
                                                         "SavePaths", clientFullFilePaths,
                                                         "SaveDirectory",
                                                         clientSaveDirectory));

        }

        public void ResetExternalSaveData()
        {
            desktopUtils.RunBridgeCommand("ResetExternalSaveData",
                new string[0]);
        }

        public bool GetStoredExternalFiles(string mphFilename, string storedFolderName, string destinationFolder)
        {
            // Success is read from the reply: an empty reply gives true and any text gives false.
            return (desktopUtils.RunBridgeCommandAndWait("GetStoredExternalFiles",
                                                        "MphFileName", mphFilename,
                                                        "StoredFolderName", storedFolderName,
                                                        "DestinationFolder", destinationFolder)).Length == 0;
        }

        public void ChangeViewState(string viewState)
        {
            desktopUtils.RunBridgeCommand("ChangeViewState",
                "ViewState", viewState);
        }

        public void ChangeCadRenderMode(string mode)
        {
            desktopUtils.RunBridgeCommand("ChangeCadRenderMode",
                "RenderMode", mode);
        }

        public void OpenModel(string fileName, string password)
        {
            desktopUtils.RunBridgeCommand("OpenModel",
                "FileName", fileName,
                "Password", password);
        }

        public string GetModelStatus()
        {
            return desktopUtils.RunBridgeCommandAndWait("GetModelStatus", new string[0]);
        }

        public void SaveModel(string fileName)
        {
            // Blocks until the reply arrives, but the reply itself is discarded.
            desktopUtils.RunBridgeCommandAndWait("SaveModel", "FileName", fileName);
        }

        public bool GetDirty()
        {
            // Only the exact reply "true" counts; any other text, including "True", yields false.
            return desktopUtils.RunBridgeCommandAndWait("GetDirty", new string[0]).Equals("true");
        }

        public void SetDirty(bool dirty)
        {
            // Encodes the flag as the lowercase strings that GetDirty compares against.
            desktopUtils.RunBridgeCommand("SetDirty", "Dirty",
                                          dirty ? "true" : "false");
        }

        public bool AcquireLock(String fileName)
        {
            return desktopUtils.AcquireLock(fileName);
        }

        public bool IsReadOnly(String fileName)
        {
            return desktopUtils.IsReadOnly(fileName);
        }

        public void CleanUpFileLock()
        {
            desktopUtils.CleanUpFileLock();
        }

        public void ToolBarContextChanged(String toolBar)
        {
            // If no handler is subscribed, the change is ignored.
            if (UpdateToolBarContext != null)
                UpdateToolBarContext(toolBar);
        }


        public void Cancel(bool blocking)
        {
            desktopUtils.Cancel(blocking);
        }

    }

}
