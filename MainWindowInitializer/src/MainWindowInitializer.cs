using System;
using System.AddIn.Contract;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Rennetor.ComAddIn.AddIn.DesktopHostHandling;

using MineLia;

namespace MainWindowInitializer
{
    /// <summary>
    /// Creates the CAD UI and connects it to the hosting desktop.
    /// </summary>
    public class MainWindowInitializer : MarshalByRefObject, IMainWindowInitializer
    {
        /// <summary>
        /// The window is static, so every instance in this domain shares it; the constructor
        /// replaces it each time it runs.
        /// </summary>
        private static CadMainWindow m_cadMainWindow;
        private System.Windows.Forms.Panel m_renderPanel;
        private HostDesktopCommunicator m_HostDesktopCommunicator;
        private CadCallbackHandler cadCallbackHandler;

        private static string IxteTiaFileName = "CsAssembly.exe";
        /// <summary>
        /// Derived once at type load, e.g. "CsAssembly.exe" gives "CsAssembly". This is both the
        /// resource URI prefix and the name checked in the resolver.
        /// </summary>
        private static string IxteTiaComponentName = IxteTiaFileName.Replace(".exe", "");
        private static bool IsApplicationResourcesAdded = false;

        #region pass through minelia's methods
        public void RunAction(string actionTag)
        {
            try
            {
                // If the user performs a callToCad operation and then interacts
                // with the CAD window, this call will fail with an invalid cross-thread access
                // because the call originates on the CAD thread and not the Desktop thread.
                Application.Current.Dispatcher.Invoke((Action) delegate
                {
                    try
                    {
                        // The "testviewaction" tag is handled locally by opening the test runner
                        // rather than being forwarded to the bridge.
                        if(actionTag == "testviewaction")
                        {
                            m_cadMainWindow.ShowTestRunner();
                        }
                        else
                        {
                            m_cadMainWindow.ExternalBridge.RunAction(actionTag);
                        }
                    }
                    catch(Exception) {}
                });
            }
            catch(Exception) {}
        }
        #endregion

        /// <summary>
        /// Get the root directory of the icons
        /// </summary>
        public string GetIconsRoot()
        {
            return ExternalBridge.GetIconsRoot();
        }

        /// <summary>
        /// Gets the version of desktop running
        /// </summary>
        /// <returns></returns>
        public string GetRennetorVersion()
        {
            return ExternalBridge.GetRennetorVersion();
        }

        // Switch toolbars in overall CAD and Desktop CAD contexts in Desktop
        private void UpdateToolbarContext(string toolbar)
        {
            if(m_HostDesktopCommunicator != null)
            {
                m_HostDesktopCommunicator.HostDesktopWrapper.UpdateToolbarContext(toolbar);
            }
        }

        #region Control external control of progress
        public void CancelProgress()
        {
            m_cadMainWindow.ExternalBridge.Cancel(false);
        }
        #endregion


        /// <summary>
        /// Hide the full window view.  Called by a callback that the desktop sets up.
        /// </summary>
        public void HideFullWindowView()
        {
            m_cadMainWindow.HideFullWindowView();
        }
        /// <summary>
        /// Hide the full window view
        /// </summary>
        /// <param name="visible">The new visible value</param>
        public void ToggleFullWindowViewVisibility(bool visible)
        {
            // Marshalled onto the application dispatcher because the window may only be touched
            // from its own thread; other members here call the window directly and rely on already
            // being on that thread.
            Application.Current.Dispatcher.Invoke(new Action(() => m_cadMainWindow.ToggleFullWindowViewVisibility(visible)));
        }

        public bool HasServerException()
        {
            // Null errors count as no server exception.
            if(ModelErrors != null && ModelErrors.ServerExceptions.Count > 0)
                return true;
            return false;
        }
        /// <summary>
        /// clear the model's errors
        /// </summary>
        public void ClearErrors()
        {
            if(ModelErrors == null)
            {
                // ModelErrors is created on demand, so after ClearErrors it is never null.
                ModelErrors = new Errors();
            }
            // Clear compiler errors
            ModelErrors.Clear();
        }

        public string AdditionalBinPath { get; set; }

        public void ClearSelection()
        {
            m_cadMainWindow.ExternalBridge.GeomCommunicator.ClearSelection();
        }
        public void SetSelection(String pointEntities, string edgeEntities, string boundaryEntities, string domainEntities,
            bool doSelect, bool clearFirst)
        {
            m_cadMainWindow.ExternalBridge.GeomCommunicator.SetSelection(pointEntities, edgeEntities, boundaryEntities, domainEntities, 
                doSelect, clearFirst);
        }
        public String SwSetSelection(String pointEntities, string edgeEntities, string boundaryEntities, string domainEntities)
        {
            return m_cadMainWindow.ExternalBridge.GeomCommunicator.SwSetSelection(pointEntities, edgeEntities, boundaryEntities, domainEntities);
        }

        /// <summary>
        /// set the callbacks
        /// </summary>
        /// <param name="geomCallback">geometry callback wrapper</param>
        public void SetGeometryCallbacks(GeomCallback geomCallback)
        {
            // These three hooks route geometry requests from the CAD side back through the desktop
            // communicator; each target does nothing, or returns false, while the communicator is
            // null.
            geomCallback.TransferGeometryToCadCallback = TransferGeometryToCad;
            geomCallback.IsGeomPresentInHostCallback = ShowGeometryInCad;
            geomCallback.StoreRealToVirtualMapCallback = StoreRealToVirtualMap;
        }

        #region Methods which we only have for interface, but implementation must be careful
        /// <summary>
        /// Show the geometry with id geomId if it has been transferred over.
        /// Else do nothing.
        /// </summary>
        /// <param name="geomId">Id </param>
        private bool ShowGeometryInCad(long geomId)
        {
            if(m_HostDesktopCommunicator != null)
            {
                return m_HostDesktopCommunicator.HostDesktopWrapper.ShowGeometryInCad(geomId);
            }
            return false;
        }

        /// <summary>
        /// Transfer  geometry to cad with the given cad file as input for importing
        /// </summary>
        /// <param name="cadFile">cad file to pass to cad</param>
        /// <param name="geomId">geometry number on the server</param>
        public void TransferGeometryToCad(string cadFile, long geomId)
        {
            if(m_HostDesktopCommunicator != null)
            {
                m_HostDesktopCommunicator.HostDesktopWrapper.TransferGeometryToCad(cadFile, geomId);
            }
        }

        /// <summary>
        /// Store realToVirtualMap
        /// </summary>
        /// <param name="realToVirtualMap">Map between real and virtual node tags</param>
        public void StoreRealToVirtualMap(int[][] realToVirtualMap) 
        {
            if(m_HostDesktopCommunicator != null)
            {
                m_HostDesktopCommunicator.HostDesktopWrapper.StoreRealToVirtualMap(realToVirtualMap); 
            }
        }

        /// <summary>
        /// Sends a finalized sequence back to the CAD kernel to transfer to Rennetor
        /// and convert to primitives
        /// </summary>
        public string ConvertFinalizedGeometry(bool exportFinalized)
        {
            try
            {
                // Any failure is reported as an empty string, so callers cannot tell a failed
                // conversion from an empty result.
                return m_cadMainWindow.ExternalBridge.GeomCommunicator.ConvertFinalizedGeometry(exportFinalized);
            }
            catch(Exception) { return String.Empty; }
        }

        /// <summary>
        /// Get a new sequence or triggers a transfer of geometry from the CAD side.
        /// ONLY used for Flat Sequence exporting.
        /// </summary>
        /// <param name="triggerTransfer">Should the transfer be triggered (vs. just getting the updated sequence)?</param>
        public void TransferGeom(bool triggerTransfer, int renderMode)
        {
            try
            {
                m_cadMainWindow.ExternalBridge.GeomCommunicator.TransferGeom(triggerTransfer, renderMode);
            }
            catch(Exception) { }
        }

        public bool RefreshCadParameters()
        {
            return m_cadMainWindow.ExternalBridge.GeomCommunicator.RefreshCadParameters();
        }

        public string[] GetUnitsInRennetor()
        {
            return m_cadMainWindow.ExternalBridge.GeomCommunicator.GetUnitsInRennetor();
        }

        public void SetPreference(string preferenceName, string preferenceValue)
        {
            m_cadMainWindow.ExternalBridge.SetPreference(preferenceName, preferenceValue);
        }

        public void SavePreferences()
        {
            m_cadMainWindow.ExternalBridge.SavePreferences();
        }
        #endregion

        private void SetFileCallBacks(FileCallback fileCallback)
        {
            fileCallback.OpenModelLibraryModelAction = OpenModelLibraryModel;
        }

        #region file handling methods
        /// <summary>
        /// Reset to zero anything to do with any file saving besides straight
        /// Save or Save As, including Pack Model and Open FEA
        /// </summary>
        public void ResetSaveData()
        {
            m_cadMainWindow.ExternalBridge.ResetExternalSaveData();
        }

        /// <summary>
        /// Store a save directory and a full set of file names to be saved.
        /// E.g. when packing a model, the list will be the inputs to the CAD plus the CAD file(s)
        /// </summary>
        /// <param name="clientSaveDirectory">clientSaveDirectory</param>
        /// <param name="clientFullFilePaths">clientFullFilePaths</param>
        public void SetExternalSaveData(string clientSaveDirectory, string[] clientFullFilePaths)
        {
            m_cadMainWindow.ExternalBridge.SetExternalSaveData(clientSaveDirectory, clientFullFilePaths);
        }

        /// <summary>
        /// Gets the CAD files from the server and copies them onto the client disk
        /// </summary>
        /// <param name="mphFilename">mphFilename</param>
        /// <param name="storedFolderName">storedFolderName</param>
        /// <param name="destinationFolder">destinationFolder</param>
        /// <returns></returns>
        public bool GetStoredExternalFiles(string mphFilename, string storedFolderName, string destinationFolder)
        {
            return m_cadMainWindow.ExternalBridge.GetStoredExternalFiles(mphFilename, storedFolderName, destinationFolder);
        }

        /// <summary>
        /// Regular or password-protected file open
        /// </summary>
        /// <param name="fileName">fileName</param>
        /// <param name="password">password</param>
        public void OpenModel(string fileName, string password)
        {
            m_cadMainWindow.ExternalBridge.OpenModel(fileName, password);
        }
        #endregion

        public void OpenModelLibraryModel(string fileName)
        {
            // The full window view is hidden before the desktop opens the library model.
            m_cadMainWindow.HideFullWindowView();
            if(m_HostDesktopCommunicator != null)
            {
                m_HostDesktopCommunicator.HostDesktopWrapper.OpenModelLibraryModel(fileName);
            }
        }

        /// <summary>
        /// Execute test commands using Desktop's browsers rather than the
        /// client's browser components when running test models
        /// </summary>
        /// <param name="command">command</param>
        /// <param name="parameters">parameters</param>
        public void ExecuteTestCommand(string command, string[] parameters)
        {
            if(m_HostDesktopCommunicator != null)
            {
                m_HostDesktopCommunicator.HostDesktopWrapper.ExecuteTestCommand(command, parameters);
            }
        }

        /// <summary>
        /// Regular model save; model was never saved yet or a Save As operation
        /// </summary>
        /// <param name="fileName">fileName</param>
        public void SaveModel(string fileName)
        {
            m_cadMainWindow.ExternalBridge.SaveModel(fileName);
        }

        /// <summary>
        /// Get the status to check if the desktop Open command has opened the expected file
        /// </summary>
        /// <param name="expectedFileName">expectedFileName</param>
        public bool GetModelStatus(string expectedFileName)
        {
            // This is an ordinal, case-sensitive string equality, so the same path with different
            // casing or separators reports false.
            return m_cadMainWindow.ExternalBridge.GetModelStatus() == expectedFileName;
        }

        public bool GetDirty()
        {
            return m_cadMainWindow.ExternalBridge.GetDirty();
        }

        public void SetDirty(bool dirty)
        {
            m_cadMainWindow.ExternalBridge.SetDirty(dirty);
        }

        public bool AcquireLock(string fileName)
        {
            return m_cadMainWindow.ExternalBridge.AcquireLock(fileName);
        }
        public bool IsReadOnly(string fileName)
        {
            return m_cadMainWindow.ExternalBridge.IsReadOnly(fileName);
        }
        public void CleanUpFileLock()
        {
            m_cadMainWindow.ExternalBridge.CleanUpFileLock();
        }

        /// <summary>
        /// Enables RENNETOR Desktop communication from Mesh to CAD
        /// when Add to Mesh is chosen from CAD
        /// </summary>
        public void ChangeMeshViewState(string viewState)
        {
            m_cadMainWindow.ExternalBridge.ChangeViewState(viewState);
        }

        public void ChangeCadRenderMode(string mode)
        {
            m_cadMainWindow.ExternalBridge.ChangeCadRenderMode(mode);
        }
        
        /// <summary>
        /// Initialize the callbacks for 'Test' 
        /// </summary>
        /// <param name="testCallback">testCallback</param>
        private void SetTestCallBacks(TestCallback testCallback)
        {
            testCallback.ExecuteTestCallAction = ExecuteTestCommand;
        }

        /// <summary>
        /// Adds the user name to telemetry categorization
        /// </summary>
        /// <param name="userName">actual user name</param>
        public void AddUser(string userName)
        {
            ExternalBridge.AddUser(userName);
        }
        
        public Errors ModelErrors { get; set; }

        public override object InitializeLifetimeService()
        {
            // Returning null gives the remoted object an infinite lease, so it is not collected by
            // remoting lifetime management while the host still holds a proxy.
            return null; // The object will never expire and will live until explicitly deleted
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindowInitializer()
        { 
            //Subscribe to the AssemblyResolve event to dynamically load the correct assembly based on 
            //either the architecture of the operating system which the client is running on or the user is passing in an 
            //addition parameter via the Addin registry
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            m_HostDesktopCommunicator = new HostDesktopCommunicator();
            cadCallbackHandler = new CadCallbackHandler(m_HostDesktopCommunicator);
            m_cadMainWindow = new CadMainWindow(cadCallbackHandler,m_HostDesktopCommunicator);
            // The bridge is initialised with the window before the callback setters are assigned,
            // and the callbacks are wired only after that.
            ExternalBridge.Init(m_cadMainWindow);
            
            m_cadMainWindow.ExternalBridge.SetGeometryCallbacks = SetGeometryCallbacks;
            m_cadMainWindow.ExternalBridge.SetFileCallbacks = SetFileCallBacks;
            m_cadMainWindow.ExternalBridge.UpdateToolBarContext = UpdateToolbarContext;
            m_cadMainWindow.ExternalBridge.SetTestCallbacks = SetTestCallBacks;

            
            // This handler only observes the exception; it cannot prevent the process from ending.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(appDomain_UnhandledException);
        }

        public void AttachRenderEventsHandler()
        {
            // Create the GarlaLiaHandler and pass it to the Desktop
            garlalia.GarlaLiaHandler eventsHandler = new garlalia.GarlaLiaHandler();
            // The handler needs the commands wrapper from the communicator before it is attached,
            // so it can forward render events.
            eventsHandler.ManagedCommandsWrapper = m_HostDesktopCommunicator.MangedCommandsWrapper;
            cadCallbackHandler.AttachAdditionalRenderHandler(eventsHandler.HandleEvent);
        }

        /// <summary>
        /// Called by the desktop CAD addin with the command line args for the CAD client;
        /// delegates to the ExternalBridge
        /// </summary>
        /// <param name="args">Command line arguments</param>
        public void SetCommandLineArguments(string[] args)
        {
            ExternalBridge.SetCommandLineArgs(args);

            try
            {
                //For an explanation on LINQ, please see: http://msdn.microsoft.com/en-us/library/bb397926.aspx
                IEnumerable<string> fakecaddir = args.Where(arg => arg.StartsWith("-Dcs.fakecaddir"));
                // The prefix match is case-sensitive and ordinal on the current culture's rules,
                // so "-Dcs.FakeCadDir" is not recognised.
                if(fakecaddir.Count() > 0)
                {
                    // Only the first matching argument is used; its value is the text after the
                    // first '=', e.g. "-Dcs.fakecaddir=C:\cad" gives "C:\cad". An argument without
                    // '=' throws IndexOutOfRange, which the catch swallows, leaving the variable
                    // unset.
                    Environment.SetEnvironmentVariable("CSFAKECADDIR", fakecaddir.FirstOrDefault().Split(new []{'='})[1]);
                }
            }
            catch(Exception) { }
        }

        /// <summary>
        /// Creates the desktop application from the given file and initializes its components.
        /// </summary>
        public void InitializeApp(string ixteTiaFileName, string arch)
        {
            try
            {
                //Resolve the absolute path name for the current directory
                AppDomain currentDomain = AppDomain.CurrentDomain;
                
                //Create the desktop application from the file for the given architecture
                ObjectHandle objectHandle = Activator.CreateInstanceFrom((String.Format("{0}\\{1}\\{2}", currentDomain.BaseDirectory, arch, ixteTiaFileName)), "IxteTia.App");
                //Retrieve the assembly name pertaining to the client to ensure the right resources, set it as the Resource Assembly
                Application.ResourceAssembly = AppDomain.CurrentDomain.GetAssemblies().Where(assembly => assembly.GetName().Name.StartsWith("CsAssembly")).FirstOrDefault(); 
                
                //Set the shutdownmode the .OnExplicitShutdown since we lose control over the MainWindow itself, the bridge object assumes that control
                Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                (Application.Current as dynamic).InitializeComponent();

            }
            catch(Exception) {}
        }

        public static void MakeApplicationResourcesAvailable(string component)
        {
            try
            {
                //Create new application
                if(Application.Current == null)
                {
                    new Application();
                }

                //Add the necessary types to the Resource Dictionary
                if(component == IxteTiaComponentName
                    && !IsApplicationResourcesAdded)
                {
                    //Load and add the available resources
                    ResourceDictionary themeResources = Application.LoadComponent(new Uri(IxteTiaComponentName + ";component/Styles.xaml", UriKind.Relative)) as ResourceDictionary;
                    Application.Current.Resources.MergedDictionaries.Add(themeResources);

                    themeResources = Application.LoadComponent(new Uri(IxteTiaComponentName + ";component/Metro_Theme.xaml", UriKind.Relative)) as ResourceDictionary;
                    Application.Current.Resources.MergedDictionaries.Add(themeResources);

                    IsApplicationResourcesAdded = true;
                }
            }
            catch(Exception) { }
        }

        void appDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                //Collect the messages of the unhandled exception and its inner exceptions
                Exception exception = (Exception) e.ExceptionObject;
                // ExceptionObject is cast to Exception; a non-Exception object makes the cast
                // throw, which the catch ignores.
                ProcessInnerErrors(exception);
            }
            catch(Exception) { }
        }

        /// <summary>
        /// If an unhandled exception was caught, builds a message from the exception and all the innerExceptions which were responsible for the issue.
        /// </summary>
        /// <param name="exception">The exception in which errors lie within</param>
        private void ProcessInnerErrors(Exception exception)
        {
            // The message chains each inner exception, e.g. "Exception = A : Inner Exception = B :
            // Inner Exception = C".
            string exceptionMsg = String.Format("Exception = {0}", exception.Message);
            while(exception.InnerException != null)
            {
                exception = exception.InnerException;
                exceptionMsg += String.Format(" : Inner Exception = {0}", exception.Message);
            }
        }

        public object GetHostDesktopCommunicator()
        {
            return m_HostDesktopCommunicator;
        }

        /// <summary>
        /// Dynamically load the correct Assembly depending on the value of the AddedinRegistry that is passed by the client. This will have a default that a integrator
        /// does not have to specify.
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="args">ResolveEventArgs which contains the info regarding the particular Assembly being loaded.</param>
        /// <returns>The resolved assembly, or null if it could not be resolved.</returns>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                string simpleAssemblyName = new AssemblyName(args.Name).Name;
                // Only these names are loaded from the add-in's own folder; every other name falls
                // through to the resources case or to AdditionalBinPath, and null is returned when
                // none of them applies.
                if (simpleAssemblyName.StartsWith("cscomaddin") || simpleAssemblyName == "garlalia" 
                    || simpleAssemblyName == "RENNETOR.External.DesktopLauncher")
                {
                    string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    string assemblyFilename = Path.Combine(assemblyPath, simpleAssemblyName + ".dll");
                    return Assembly.LoadFrom(assemblyFilename);
                }
                // Nothing is returned for the resources assembly itself, so the runtime still gets
                // null here; the point of this branch is the side effect of merging the theme
                // dictionaries once.
                if(simpleAssemblyName == IxteTiaComponentName + ".resources")
                {
                    //Any type in a AppDomain raising the resource event must be loaded before the add-in plans on displaying any resources,
                    //dataenum type is the CAD's dataenum type and not Desktop's dataenum type, therefore, we want to load the Desktop's right now
                    AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
                    MakeApplicationResourcesAvailable(IxteTiaComponentName);
                    AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
                }
                else if (AdditionalBinPath != null)
                {
                    //Make sure that the assembly to be resolved does not already have an assembly loaded
                    Assembly alreadyLoadedAssembly = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == simpleAssemblyName).FirstOrDefault();
                    if (alreadyLoadedAssembly != null)
                    {
                        return alreadyLoadedAssembly;
                    }
                    else
                    {
                        // fetch the assemblies from the specified additionalBinPath
                        string fullAssemblyPath = Path.Combine(AdditionalBinPath, simpleAssemblyName + ".dll");

                        if (File.Exists(fullAssemblyPath))
                        {
                            // Loading from a byte array gives an assembly with no load location,
                            // so it does not lock the file on disk; when the file is missing, null
                            // is returned and the load fails as usual.
                            byte[] ba = File.ReadAllBytes(fullAssemblyPath);
                            Assembly assembly = Assembly.Load(ba);
                            return assembly;
                        }
                    }
                }
            }
            catch(Exception) { }
            return null;
        }

        /// <summary>
        /// Light weight communication between the CAD UI and the RENNETOR desktop used for a start up
        /// check and hosting the CAD UI.
        /// </summary>
        /// <param name="message">String message - ignored.</param>
        public void Call(string message)
        {
        }

        /// <summary>
        /// Allow the rendering panel to reference the panel that the user has been designating as being used for rendering
        /// </summary>
        /// <param name="panel">The panel being in question as the proper panel.</param>
        public void SetRenderPanel(System.Windows.Forms.Panel panel)
        {
            m_renderPanel = panel;
        }

        /// <summary>
        /// method for close call from geometry context
        /// </summary>
        public void Close()
        {
            try
            {
                //m_cadMainWindow already exists, m_cadMainWindow owner already exists
                if(m_cadMainWindow != null && m_cadMainWindow.GetOwner() != null)
                {
                    //close the Window, explictShutdown will cause the desktop as a whole not to work
                    //unless we undo the explictShutdown mode
                    m_cadMainWindow.GetOwner().Close();
                    //When test is finished, will input parameter be not true, it'll close client
                    //Else, it'll create another instance of the client to satisfy LiveLink close testing
                    string hasCloseCadContextProperty = Environment.GetEnvironmentVariable("CloseCadContext");
                    // The graphics context is destroyed only when CloseCadContext is exactly
                    // "true", case-sensitive.
                    if((!String.IsNullOrEmpty(hasCloseCadContextProperty)) && (hasCloseCadContextProperty == "true"))
                        m_cadMainWindow.DestroyGraphicsContext();
                }
                Application.Current.Dispatcher.InvokeShutdown();
            }
            catch(Exception) { }
        }

        /// <summary>
        /// Close the particular desktop view
        /// </summary>
        /// <param name="mCreatedView">string</param>
        /// <param name="silent">Whether the view should be closed regardless of dirty flag</param>
        public void CloseDesktopView(string mCreatedView, bool silent)
        {            
            m_cadMainWindow.ExternalBridge.CloseDesktopView(m_cadMainWindow.GetView(mCreatedView), silent);
        }

        /// <summary>
        /// Gets the native handle contract from CsAssembly.exe
        /// </summary>
        /// <param name="viewID">ViewID used to denote Geometry or Physics view</param>
        /// <returns></returns>
        public INativeHandleContract GetViewHandleContract(string viewID)
        {
            return m_cadMainWindow.GetGrid(viewID).ViewHandleContract();
        }

        /// <summary>
        /// Get the CAD window's status bar data from CsAssembly using dynamic binding
        /// </summary>
        /// <returns>CAD window status bar string</returns>
        public string GetStatusBarData()
        {
            // The status bar is bound dynamically, so a missing member such as StatusBarData or
            // ClientString fails only at run time with a binder exception, not at compile time.
            dynamic statusBar = m_cadMainWindow.GetStatusBar();
            // Working set and virtual size are converted from bytes to whole megabytes by integer
            // division, e.g. 157286400 bytes / 1024 / 1024 = 150. ServerMemory is read at indexes
            // 0 and 1, so it must hold at least two entries or the dynamic call throws.
            return (statusBar != null && statusBar.StatusBarData != null) ? (string.Format("{0} {1}MB | {2}MB \t {3} {4} | {5}", statusBar.ClientString, (Process.GetCurrentProcess().WorkingSet64 / 1024 / 1024).ToString(), (Process.GetCurrentProcess().VirtualMemorySize64 / 1024 / 1024).ToString(), statusBar.ServerString, statusBar.StatusBarData.ServerMemory[0], statusBar.StatusBarData.ServerMemory[1])) : "";
        }

        /// <summary>
        /// Get the server memory tooltip from the CAD window's status bar using dynamic binding
        /// </summary>
        /// <returns>Server memory tooltip string</returns>
        public string GetServerMemoryToolTip()
        {
            dynamic statusBar = m_cadMainWindow.GetStatusBar();
            return (statusBar != null && statusBar.StatusBarData != null) ? (string.Format("{0}", statusBar.ServerMemoryTooltip)) : "";
        }
    }
}
