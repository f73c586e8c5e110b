using System;
using System.Diagnostics;

using ExcelAddIn;
using LLI = ExcelAddIn.InteropServices;
using LLExit = ExcelAddIn.ExitCodes;
using LLutil = ExcelAddIn.Util;

using VelteLix.Engine;
using Rennetor.Communication;
using RallaVik;
using System.Threading;
using System.Windows.Forms;

namespace ExcelAddIn1
{
    /// <summary>
    /// Service object for the RENNETOR server
    /// 
    /// Connect, disconnect and starting the RENNETOR server
    /// 
    /// This is a logical unit of with the global objects at the left in the tree:
    /// RENNETOR
    /// -  Introduction
    /// - [Settings]
    /// - [RENNETOR Server]
    /// -  Current model
    /// - [Link variables]
    /// - [Array buffer]
    /// 
    /// </summary>
    public sealed class RennetorServerService : IRennetorServerService, IDisposable
    {
        /// <summary>
        /// Access to settings such as Name and Port, Username and Password to connect to the RENNETOR server. StartServer = true if the RENNETOR server should be launched.
        /// </summary>
        private readonly IExcelAddinSettings _Settings;
        /// <summary>
        /// The RENNETOR server process found in the registry under HKLM ([WOW6432Node]\Microsoft\Windows\CurrentVersion\App Paths\llcomsolmphserver.exe
        /// </summary>
        private Process _RennetorProcess;
        /// <summary>
        /// Resolver for RENNETOR model files locked by another program.
        /// </summary>
        private IFileLockResolver _FileLockResolver;
        /// <summary>
        /// General utility functions for inteacting with excel
        /// </summary>
        private IExcelUtil _ExcelUtil;
        /// <summary>
        /// General utility functions for diagnosing problems with the RENNETOR server and other RENNETOR POD problems
        /// </summary>
        private IRennetorDiagnostics _RennetorDiagnostics;
        /// <summary>
        /// Consolidates all user management function.
        /// </summary>
        private readonly IRennetorUserManager _UserManager;
        /// <summary>
        /// Access to localisation resources
        /// </summary>
        private readonly LLutil.ILocalisationResolver _Localisation;
        /// <summary>
        /// Frequent utility functions for handling RENNETOR models.
        /// </summary>
        private readonly IModelUtil _ModelUtil;
        /// <summary>
        /// Maintain access to the unique instances of the IRennetorModel interface which can be called from a background thread.
        /// </summary>
        private readonly IExcelAddinGlobals _Globals;
        /// <summary>
        /// General windows dialog service.
        /// </summary>
        private IDialogService _Dialog;
        /// <summary>
        /// Builder factory for creation of service objects.
        /// </summary>
        private readonly ICommonServiceBuilder _Builder;
        /// <summary>
        /// General constant strings, will eventually replace scattered string constants.
        /// </summary>
        private readonly IConstants _Constants;
        /// <summary>
        /// Current progress value of the progress bar.
        /// </summary>
        private int progress;

        /// <summary>
        /// Event notification of progress changes, used when the RENNETOR server is launched and we need a progress bar.
        /// </summary>
        public event EventHandler ProgressChanged = delegate { };

        #region public properties

        /// <summary>
        /// Access to the RENNETOR server process.
        /// </summary>
        public Process RennetorProcess { get { return _RennetorProcess; } }
        /// <summary>
        /// Access to the file lock resolver.
        /// </summary>
        public IFileLockResolver FileLockResolver { get; set; }

        // Form properties
        /// <summary>
        /// The LiveLink for Excel icon for the splash screen and any other place where the RENNETOR connect svr service is used.
        /// </summary>
        public System.Drawing.Icon FormIcon
        {
            // A new Icon is built from a fresh handle on every read, so callers should not read
            // this in a loop.
            get { return System.Drawing.Icon.FromHandle(ExcelAddIn1.Properties.Resources.llexcel_dice.GetHicon()); }
        }
        /// <summary>
        /// Current text of the label of the ProgressDialog
        /// </summary>
        public string LabelText { get; private set; }
        /// <summary>
        /// Current progress value (between 0 and 100) of the progress bar of the ProgressDialog
        /// </summary>
        public int ProgressBarValue
        {
            get { return progress; }
            private set
            {
                // The progress field is set before the event is raised so that handlers reading
                // ProgressBarValue see the new value.
                progress = value;
                // Post the event, we want the progress dialog to update
                ProgressChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The title of the ProgressDialog
        /// </summary>
        public string Title
        {
            get
            {
                // Without a localisation resolver the title is empty rather than a null reference.
                if (_Localisation != null)
                    return _Localisation.LocalizeAndCapitalize("Progress", false);
                else
                    return string.Empty;
            }
        }

        #endregion public properties


        #region constructors and destructors

        /// <summary>
        /// Constructor requires settings, a file lock resolver, a model utility and globals.
        /// </summary>
        /// <param name="commonServiceBuilder">Access to services that are frequently used.</param>
        /// <param name="settings">Access to settings that are accessible in the RENNETOR Help Desk window (hamburger dialog).</param>
        /// <param name="modelUtility">Frequently used utility functions for handling RENNETOR models.</param>
        /// <param name="globals">Provides access to globally accessible data.</param>
        public RennetorServerService(ICommonServiceBuilder commonServiceBuilder, IExcelAddinSettings settings, IModelUtil modelUtility, IExcelAddinGlobals globals)
        {
            // Every dependency is checked before any is stored, so a failed construction never
            // leaves a half-built service.
            if (commonServiceBuilder == null)
                throw new ArgumentNullException(nameof(commonServiceBuilder));
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));
            if (modelUtility == null)
                throw new ArgumentNullException(nameof(modelUtility));
            if (globals == null)
                throw new ArgumentNullException(nameof(globals));
            _Builder = commonServiceBuilder;
            _Settings = settings;
            _ModelUtil = modelUtility;
            _Globals = globals;
            // The remaining services come from the builder, so only the four arguments can be
            // swapped in from outside.
            _ExcelUtil = _Builder.CreateExcelUtil();
            _RennetorDiagnostics = _Builder.CreateRennetorDiagnostics();
            _Localisation = _Builder.CreateLocalisationResolver();
            _FileLockResolver = _Builder.CreateFileLockResolver();
            _UserManager = _Builder.CreateRennetorUserManager();
            _Dialog = _Builder.CreateDialogService();
            _Constants = _Builder.CreateConstants();
            // this connection is handled by the global services object.
            _RennetorProcess = _Globals.RennetorProcess;
        }

        /// <summary>
        /// IDisposable implementation, release unmanaged resources here.
        /// </summary>
        public void Dispose()
        {
            // Each disposable is set to null after disposal, so calling Dispose twice is harmless.
            if (_RennetorDiagnostics != null)
            {
                _RennetorDiagnostics.Dispose();
                _RennetorDiagnostics = null;
            }
            if (_ExcelUtil != null)
            {
                _ExcelUtil.Dispose();
                _ExcelUtil = null;
            }
            if (_Dialog != null)
            {
                _Dialog.Dispose();
                _Dialog = null;
            }
        }

        #endregion constructors and destructors

        #region methods


        /// <summary>
        /// Completely start the RENNETOR server and connect.
        /// </summary>
        /// <returns>true if the RENNETOR server is running and we have connected.</returns>
        public bool StartRennetorServer()
        {
            // let's assume the Rennetor server is still running (N.B. Here we are running within global scope of this project,
            // we should not call helper function such as GetRennetorProcess() which involve calling the native part of Excel)
            if (_RennetorProcess != null)
            {
                // Refresh and HasExited run through the globals call context, because this method
                // may run in the project's global scope. Refresh is needed first, or HasExited may
                // report stale state.
                _Globals.CallContext((x) => _RennetorProcess.Refresh());
                // Double check if it has really exited? no, happens on application exit.
                bool exited = false;
                _Globals.CallContext((x) => exited = _RennetorProcess.HasExited);
                if (exited)
                {
                    // A process that has exited is dropped so that a new server is looked up and
                    // started below.
                    _RennetorProcess = null;
                }
                else
                    return true;
            }
            // Look in the registry
            string exe = _RennetorDiagnostics.GetExeFromRegistry();
            // A missing registry entry is fatal, because no executable can be launched or checked.
            if (string.IsNullOrEmpty(exe))
            {
                string msg = _Localisation.LocalizeError("Cannot_find_the_RENNETOR_server_application");
                _Dialog.ShowMessageBox(msg, "Fatal Error");
                return false;
            }
            Debug.WriteLine(string.Format("exe: {0}", exe));

            try
            {
                int port = 0;
                Process comsolproc = null;
                // When StartServer is false, no process is launched, port stays 0, and Connect
                // falls back to the host and port in the settings.
                if (_Settings.StartServer)
                {
                    _ExcelUtil.SetStatus("Starting_RENNETOR_Multiphysics");

                    // A free port is looked for in the range 2036 to 2050. A negative result means
                    // none was found.
                    port = _RennetorDiagnostics.CheckPort(2036, 2050);
                    Debug.WriteLine(string.Format("port: {0}", port));
                    if (port < 0)
                        return false;

                    // Stored credentials are seeded only when no username exists yet, so a login
                    // the user saved is never overwritten here.
                    if (string.IsNullOrEmpty(_UserManager.Username))
                    {
                        // Here we bypass restriction of using the VELTELIX standalone.
                        // Any authentication procedure should be encapsulated in this dll.
                        string uname = "rennetor";
                        string pass = "PASSWORD_HASH_PLACEHOLDER";
                        // set the password local to the computer
                        _UserManager.SetUserDataHash(uname, pass);
                    }
                    comsolproc = new Process();

                    comsolproc.StartInfo.FileName = exe;
                    // Here's the trick:
                    // comsolmphserver.exe determines the plugin path from ../.. relative to its own path :-(
                    string wd = _RennetorDiagnostics.GetFullPath(exe);
                    comsolproc.StartInfo.WorkingDirectory = wd;

                    // Placeholder {0} is the port and {1} is the language argument. The optional
                    // flags are added after them.
                    string portargs = "-port {0} {1}";
                    if (_Settings.UseGraphics)
                        portargs += " -graphics";
                    if (_Settings.ClassKitLicense)
                        portargs += " -ckl";

                    string clanguage = _Localisation.GetRennetorLanguageArgument();
                    comsolproc.StartInfo.Arguments = string.Format(portargs, port, clanguage);
                    // UseShellExecute must be false, or the WorkingDirectory set above is not the
                    // one the process starts in.
                    comsolproc.StartInfo.UseShellExecute = false;

                    Debug.WriteLine("comsolproc.Start()");
                    bool ok = comsolproc.Start();
                    Debug.WriteLine(string.Format("ok: {0}", ok));
                    if (ok == false)
                        return false;

                    try
                    {
                        using (ProgressDialog dlg = new ProgressDialog(this))
                        {
                            dlg.Show();

                            // There are at most 1000 ticks of 50 ms, about 50 s. The bar follows
                            // sqrt(i*10), so it rises fast and then slows: i=100 gives 31, i=500
                            // gives 70, and i=1000 gives 100.
                            for (int i = 0, ntics = 1000; i++ < ntics; )
                            {
                                ProgressBarValue = (int)Math.Sqrt(i * 10000 / ntics);
                                // DoEvents keeps the progress dialog painting, because this loop
                                // runs on the UI thread.
                                Application.DoEvents();
                                Thread.Sleep(50);
                                comsolproc.Refresh();
                                // For versions which do not have the -startuptimeout flag of the server, break when the process has reached 300 handles.
                                if (i > 100 && comsolproc.HandleCount > 300)
                                    break;
                            }
                            ProgressBarValue = 99;
                            Application.DoEvents();
                            Thread.Sleep(500);
                            Debug.WriteLine("Now the server should be running");
                        }
                    }
                    catch (Exception err)
                    {
                        // Errors in the progress loop are logged but swallowed, so the exit check
                        // below still runs.
                        Debug.WriteLine(string.Format("Error in loop: {0}", err.Message));
                    }

                    // In case we could not start up the com svr this is the best place to catch a termination ....
                    comsolproc.Refresh();
                    // If the server died during startup, no connection is tried and the method
                    // returns false.
                    if (comsolproc.HasExited)
                    {
                        Debug.WriteLine("Process has exited");
                        int ret = comsolproc.ExitCode;
                        Debug.WriteLine("Return code is: {0}", ret);
                        // Ret code 0 may mean that first instance startup has failed due to license.
                        return false;
                    }

                }
                // The process is stored both here and in globals, so a later call in global scope
                // can find it. It is null when no server was started.
                _RennetorProcess = comsolproc;
                _Globals.RennetorProcess = comsolproc;
                _ExcelUtil.SetStatus("Connecting");
                // make sure API is not started before we have set the environment vars
                Debug.WriteLine("ConnectToRennetor...");
                bool isok = Connect(port);
                Debug.WriteLine(string.Format("ok: {0}", isok));
                if (isok == false)
                    return false;
            }
            catch (Exception e1)
            {
                // An exception is logged and the method reports that no server is connected.
                Debug.WriteLine(e1.ToString());
                return false;
            }
            finally
            {
                // The status bar is cleared on every path, including early returns inside the try.
                _ExcelUtil.ClearStatus();
            }
            return true;
        }

        /// <summary>
        /// Connect to RENNETOR server.
        /// </summary>
        /// <param name="port">Default 0 means use settings, otherwise use given port for localhost.</param>
        /// <returns>True if a connection could be created.</returns>
        public bool Connect(int port)
        {
            try
            {
                // The client type must be set before the first connection attempt.
                APIEngine.ClientType = Rennetor.Communication.ClientType.NativeJava;
                try
                {
                    // Port 0 means the host and port come from the settings. A non-numeric port
                    // setting makes int.Parse throw, and the outer catch turns that into false.
                    if (port == 0)
                    {
                        string uname = _UserManager.Username;
                        string pass = _UserManager.Password;
                        string host = _Settings.HostName;
                        string sport = _Settings.Port;
                        port = int.Parse(sport);
                        _ModelUtil.Connect(host, port);
                    }
                    else
                    {
                        _ModelUtil.Connect("localhost", port);
                    }
                }
                catch (CsServerException err)
                {
                    Debug.WriteLine(string.Format("Connect threw a CsServerException: {0} :{1}", err.MessageResource, err.Message));
                    string msg = _Localisation.LocalizeError("Cannot_connect_to_RENNETOR_server");
                    // Known server errors get a second, more specific line added after the generic
                    // message.
                    if (err.MessageResource.Equals("Wrong_username_or_password"))
                    {
                        // just remove the "." at the end
                        msg = msg.Remove(msg.Length - 1);
                        string msg2 = _Localisation.LocalizeError("Wrong_username_or_password");
                        msg += string.Format(": {0}\n - {1}", Environment.NewLine, msg2);
                    }
                    else if (err.MessageResource.Equals("Already_connected_to_a_server") || err.MessageResource.Equals("Already_connected"))
                    {
                        // just remove the "." at the end
                        msg = msg.Remove(msg.Length - 1);
                        string msg2 = _Localisation.LocalizeError("Already_connected_to_a_server");
                        msg += string.Format(": {0}\n - {1}", Environment.NewLine, msg2);
                    }
                    _Dialog.ShowMessageBox(msg, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                catch (Exception err)
                {
                    Debug.WriteLine(string.Format("Connect threw an exception, message: {0}, source: {1}, targetsite: {2}, inner exception: {3}", err.Message, err.Source, err.TargetSite, err.InnerException));
                    string msg = _Localisation.LocalizeError("Cannot_connect_to_RENNETOR_server");
                    _Dialog.ShowMessageBox(msg, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch(Exception err)
            {
                // This outer catch only gets errors thrown outside the inner handlers, such as
                // from the message box itself. No dialog is shown for these.
                Debug.WriteLine(string.Format("Connect threw an exception, message: {0}, source: {1}, targetsite: {2}, inner exception: {3}", err.Message, err.Source, err.TargetSite, err.InnerException));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Disconnects from the RENNETOR server but DOES NOT SHUT IT DOWN. Also deletes any RENNETOR FEM files locked by the RENNETOR server.
        /// </summary>
        public void Disconnect()
        {
            Debug.WriteLine("DisconnectFromServer...");
            try
            {
                // The order matters: disconnect first, then clear the cached models, then delete
                // files that the server may no longer lock. Any failure stops the remaining steps
                // and is only logged.
                _ModelUtil.Disconnect();
                _Globals.RennetorModels.ClearModels();
                _FileLockResolver.DeleteLockedFiles();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            Debug.WriteLine("DisconnectFromServer DONE");
        }

        /// <summary>
        /// Disconnects from the RENNETOR server after setting the file lock resolver to the one given but DOES NOT SHUT IT DOWN. Also deletes any RENNETOR FEM files locked by the RENNETOR server.
        /// </summary>
        /// <param name="fileLockResolver">Used resolve any remaining locked RENNETOR model files.</param>
        public void Disconnect(IFileLockResolver fileLockResolver)
        {
            // A null resolver skips the disconnect entirely, not just the resolver swap.
            if (fileLockResolver != null)
            {
                _FileLockResolver = fileLockResolver;
                Disconnect();
            }
        }
        #endregion methods
    }
}
