/*
 * Starts or reuses a local server process and connects the Excel add-in to it through the model
 * utility. StartRennetorServer first tries to reuse the process held in the shared globals. If
 * that is not possible, it picks a port and launches the executable with command-line arguments,
 * runs a progress dialog while waiting for the process, stores the process back in the globals,
 * and then connects. The Connect overloads all go through one private method that turns server
 * exceptions into localized message boxes and returns false. Disconnect clears the connection
 * state, clears the models held in the globals, and asks the file lock resolver to delete locked
 * files. Progress is published through ProgressBarValue and the ProgressChanged event, which the
 * progress dialog receives as this object.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using VelteLix;
using VelteLix.Engine;

using RallaVik;

using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Rennetor.LiveLink.Excel.Ribbon.Properties;

namespace Rennetor.LiveLink.Excel.Ribbon
{

    /// <summary>
    /// Implements IDisposable only to release the Excel utility and the dialog service. The server
    /// process itself is not stopped when this object is disposed.
    /// </summary>
    public sealed class RennetorServerService : IRennetorServerService, IDisposable
    {
        private readonly IExcelAddinSettings _Settings;

        /// <summary>
        /// Starts as the process stored in the globals. It is set to null when that process has
        /// exited or stopped answering, and replaced by a newly launched process.
        /// </summary>
        private Process _RennetorProcess;
        private IFileLockResolver _FileLockResolver;

        private IExcelUtil _ExcelUtil;

        private readonly IRennetorPathResolver _PathResolver;
        private readonly IRennetorUserManager _UserManager;
        private readonly ILocalisationResolver _Localisation;
        private readonly IModelUtil _ModelUtil;
        private readonly IExcelAddinGlobals _Globals;
        private IDialogService _Dialog;

        private readonly IRibbonServiceBuilder _Builder;
        private readonly IConstants _Constants;
        private readonly IRennetorConnectionService _ConnectionService;
        /// <summary>
        /// The delegate behind ProgressChanged. It is updated only through the compare-and-exchange
        /// loops in the event accessors.
        /// </summary>
        private EventHandler cs;
        private int progress;

        /// <summary>
        /// Fires when progress of an event changes.
        /// </summary>
        public event EventHandler ProgressChanged
        {
            // Adds a handler without locking. The combined delegate replaces the field only if the
            // field still holds the value that was read; otherwise the loop reads the field again
            // and retries, so no concurrent subscription is lost.
            add
            {
                EventHandler handler2;
                var cs = this.cs;
                do
                {
                    handler2 = cs;
                    var handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    cs = Interlocked.CompareExchange(ref this.cs, handler3, handler2);
                }
                while (!ReferenceEquals(cs, handler2));
            }
            // The same retry loop as add, but removing the handler from the current delegate.
            remove
            {
                EventHandler handler2;
                var cs = this.cs;
                do
                {
                    handler2 = cs;
                    var handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    cs = Interlocked.CompareExchange(ref this.cs, handler3, handler2);
                }
                while (!ReferenceEquals(cs, handler2));
            }
        }


        /// <summary>
        /// The reference to the RENNETOR Server process if it is launched from this application.
        /// </summary>
        public Process RennetorProcess
        {
            get
            {
                return _RennetorProcess;
            }
        }

        /// <summary>
        /// Gets or sets the file lock resolver for deleting locked .mph RENNETOR files.
        /// </summary>
        public IFileLockResolver FileLockResolver { get; set; }

        /// <summary>
        /// Gets or sets the RENNETOR APIEngine utility for communicating with the RENNETOR Engine Manager.
        /// </summary>
        public IAPIEngine APIEngine { get; private set; }

        /// <summary>
        /// Gets the icon associated with the active form.
        /// </summary>
        public Icon FormIcon
        {
            get
            {
                // Each read creates a new Icon from the embedded bitmap's handle.
                return Icon.FromHandle(Resources.llexcel_dice.GetHicon());
            }
        }

        /// <summary>
        /// The label text in the form.
        /// </summary>
        public string LabelText { get; private set; }

        /// <summary>
        /// The progress bar value.
        /// </summary>
        public int ProgressBarValue
        {
            get
            {
                return progress;
            }
            // Every assignment raises ProgressChanged on the calling thread when at least one
            // handler is subscribed, even if the value did not change.
            private set
            {
                progress = value;
                if (cs != null)
                {
                    cs(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the title shown in the progress dialog.
        /// </summary>
        public string Title
        {
            get
            {
                // Without a localisation resolver the title is empty instead of null.
                if (_Localisation != null)
                    return _Localisation.LocalizeAndCapitalize("Progress", false);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ribbonServiceBuilder"></param>
        /// <param name="settings"></param>
        public RennetorServerService(IRibbonServiceBuilder ribbonServiceBuilder, IExcelAddinSettings settings, IModelUtil modelUtility, IExcelAddinGlobals globals, IAPIEngine apiEngineUtility)
        {
            // The builder, settings, model utility and globals are required. The API engine
            // argument is stored as given.
            if (ribbonServiceBuilder == null)
                throw new ArgumentNullException("ribbonServiceBuilder");
            if (settings == null)
                throw new ArgumentNullException("settings");
            if (modelUtility == null)
                throw new ArgumentNullException("modelUtility");
            if (globals == null)
                throw new ArgumentNullException("globals");

            this._Builder = ribbonServiceBuilder;
            this._Settings = settings;
            this._ModelUtil = modelUtility;
            this.APIEngine = apiEngineUtility;
            this._Globals = globals;

            // All other collaborators are created from the builder once per service instance.
            this._ExcelUtil = _Builder.CreateExcelUtil();
            this._PathResolver = _Builder.CreateRennetorPathResolver();
            this._Localisation = _Builder.CreateLocalisationResolver();
            this._FileLockResolver = _Builder.CreateFileLockResolver();
            this._UserManager = _Builder.CreateRennetorUserManager();
            this._Dialog = _Builder.CreateDialogService();
            this._Constants = _Builder.CreateConstants();
            this._ConnectionService = _Builder.CreateRennetorConnectionService();
            // Taking the process from the globals lets a server launched by an earlier instance be
            // reused.
            this._RennetorProcess = _Globals.RennetorProcess;
        }

        /// <summary>
        /// Dispose all disposables for prevention of 'file locks' on release.
        /// </summary>
        public void Dispose()
        {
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

        /// <summary>
        /// Starts the RENNETOR Server.
        /// </summary>
        /// <returns>true if the RENNETOR Server is running and connected.</returns>
        public bool StartRennetorServer()
        {
            //check if there is already a RENNETOR server (rennetor process) running that can be used
            if (_RennetorProcess != null)
            {
                // Refresh and HasExited are read inside the globals' call context. The local flag
                // carries the result out of the lambda.
                _Globals.CallContext(x => _RennetorProcess.Refresh());
                bool exited = false;
                _Globals.CallContext(x => exited = _RennetorProcess.HasExited);
                if (exited)
                {
                    _RennetorProcess = null;
                }
                else
                {
                    try
                    {
                        // A live process is reused only if a Tags call on the model utility
                        // succeeds. If the call throws, the process is forgotten and a new server
                        // is launched.
                        _ModelUtil.Tags();
                        return true;
                    }
                    catch (Exception)
                    {
                        _RennetorProcess = null;
                    }
                }
            }

            // RENNETOR Multiphysics Server cannot be located return false
            string fullPath = _PathResolver.GetExeFromRegistry();
            // Without an executable path from the registry, a fatal error message is shown and
            // nothing is started.
            if (string.IsNullOrEmpty(fullPath))
            {
                string message = _Localisation.LocalizeError("Cannot_find_the_RENNETOR_server_application");
                _Dialog.ShowMessageBox(message, "Fatal Error");
                return false;
            }

            Debug.WriteLine(string.Format("exe: {0}", fullPath));

            try
            {
                int port = 0;
                Process comsolproc = null;
                _ExcelUtil.SetStatus("Starting_RENNETOR_Multiphysics");

                // find a port that we can use for communication
                port = _ConnectionService.CheckPort(2036, 2050);
                Debug.WriteLine(string.Format("port: {0}", port));

                if (port < 0)
                {
                    return false;
                }

                // register the default user if none is stored
                if (string.IsNullOrEmpty(_UserManager.Username))
                {
                    // When no username is stored, a fixed username and stored hash are saved
                    // through the user manager before launch.
                    _UserManager.SetUserDataHash("rennetor", "<default-password-hash>");
                }

                comsolproc = new Process();
                comsolproc.StartInfo.FileName = fullPath;

                // Need to set the working directory before starting rennetor on zipped server
                string dir = _PathResolver.GetFullPath(fullPath);
                // The working directory is set to the path that the resolver derives from the
                // executable path.
                comsolproc.StartInfo.WorkingDirectory = dir;

                // The placeholders are the port and then the language argument. Graphics and
                // license flags are appended according to the settings, followed by fixed logging
                // options.
                string format = "-port {0} {1}";
                if (_Settings.UseGraphics)
                    format += " -graphics";
                if (_Settings.ClassKitLicense)
                    format += " -ckl";

                format += " -Dcs.3dlogfile=C:\\RennetorTemp\\3d_graphics_ogl.log -Dcs.3dlogflush=true -Dcs.3dloglevel=debug";

                // Set display language if UILanguage is not english, for licensing purposes
                string language = _Localisation.GetRennetorLanguageArgument();

                comsolproc.StartInfo.Arguments = string.Format(format, port, language);
                // Shell execute is turned off so that the process is started directly from the
                // file name and arguments.
                comsolproc.StartInfo.UseShellExecute = false;
                Debug.WriteLine("comsolproc.Start()");
                bool ok = comsolproc.Start();
                Debug.WriteLine(string.Format("ok: {0}", ok));

                if (!ok)
                {
                    return false;
                }
                try
                {
                    using (ProgressDialog dialog = new ProgressDialog(this))
                    {
                        dialog.Show();

                        const int max = 1000;
                        int j;
                        for (j = 1; j <= max; j++)
                        {
                            // The bar rises as the square root of ten times the step count. For
                            // example, step 1 gives 3, step 100 gives 31 and step 1000 gives 100.
                            // The 50 ms sleep means the wait lasts at most about 50 seconds.
                            ProgressBarValue = (int)Math.Sqrt(j * 10000 / max);
                            Application.DoEvents();
                            Thread.Sleep(50);
                            comsolproc.Refresh();
                            // After the first 100 steps (about 5 seconds), the wait ends as soon
                            // as the process has more than 300 handles open. That handle count is
                            // used as the sign that the server is up.
                            if (j > 100 && comsolproc.HandleCount > 300)
                            {
                                break;
                            }
                        }
                        // The bar is set to 99 and the thread pauses half a second more before the
                        // dialog is disposed.
                        ProgressBarValue = 99;
                        Application.DoEvents();
                        Thread.Sleep(500);
                        Debug.WriteLine("Now the server should be running");
                    }
                }
                catch (Exception e)
                {
                    // Errors inside the wait are only logged. The exit check below still decides
                    // whether the launch failed.
                    Debug.WriteLine(string.Format("Error in loop: {0}", e.Message));
                }

                comsolproc.Refresh();
                // A process that exited during the wait makes the launch fail. Its exit code is
                // logged and no process is stored.
                if (comsolproc.HasExited)
                {
                    Debug.WriteLine("Process has exited");
                    int returnCode = comsolproc.ExitCode;
                    Debug.WriteLine("Return code is: {0}", returnCode);
                    return false;
                }

                _RennetorProcess = comsolproc;
                // The process is stored both here and in the globals before connecting, so later
                // calls can find it even if the connection fails.
                _Globals.RennetorProcess = comsolproc;

                _ExcelUtil.SetStatus("Connecting");
                Debug.WriteLine("ConnectToRennetor...");

                string host = "localhost";

                // now connect to the RENNETOR server
                ok = Connect(host, port);

                Debug.WriteLine(string.Format("ok: {0}", ok));
                // The globals' connection flag is set to the result of Connect.
                _Globals.IsConnected = ok;

                return ok;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.ToString());
            }
            finally
            {
                // Runs on every path after the launch starts, including the early returns inside
                // the try block, so the status text is always cleared.
                _ExcelUtil.ClearStatus();
            }
            return false;
        }

        /// <summary>
        /// Connect to RENNETOR server on the specified host and port.
        /// </summary>
        /// <param name="host">the host server the RENNETOR server is running on</param>
        /// <param name="port">the port RENNETOR server will be communicating through</param>
        /// <returns></returns>
        public bool Connect(string host, int port)
        {
            // Connects with the model utility's host and port overload. Error handling is shared
            // in the private Connect.
            return Connect(
                () => _ModelUtil.Connect(host, port)
                );
        }

        /// <summary>
        /// connect using hashed password
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="passwordIsHashed"></param>
        /// <returns></returns>
        public bool Connect(string host, int port, string username, string password, bool passwordIsHashed)
        {
            // Passes the credentials unchanged. Whether the password is already hashed is left to
            // the model utility.
            return Connect(
                () => _ModelUtil.Connect(host, port, username, password, passwordIsHashed)
                );
        }

        /// <summary>
        /// Main connect method that connects to a RENNETOR server using the specified connectAction action (whether hashed or not).
        /// </summary>
        /// <param name="connectAction"></param>
        /// <returns></returns>
        private bool Connect(Action connectAction)
        {
            try
            {
                // The client type is set on the API engine before any connection attempt.
                VelteLix.Engine.APIEngine.ClientType = Communication.ClientType.LLEXCEL;

                //show messagebox on exception
                try
                {
                    connectAction();
                }
                catch (CsServerLicenseException ce)
                {
                    Debug.WriteLine(string.Format("Connect threw a CsServerLicenseException: {0} :{1}", ce.MessageResource, ce.Message));
                    string message = _Localisation.LocalizeError("Cannot_connect_to_RENNETOR_server") + "\n" + ce.Message + "\n" + ce.GetDetailMessage();
                    _Dialog.ShowMessageBox(message, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                catch (CsServerException e)
                {
                    Debug.WriteLine(string.Format("Connect threw a CsServerException: {0} :{1}", e.MessageResource, e.Message));
                    string message = _Localisation.LocalizeError("Cannot_connect_to_RENNETOR_server");

                    // For known resource keys, the last character of the localized error is
                    // removed and a colon, a new line and a localized reason are appended. Other
                    // keys show the bare error.
                    if (e.MessageResource.Equals("Wrong_username_or_password"))
                    {
                        message = message.Remove(message.Length - 1);
                        string part = _Localisation.LocalizeError("Wrong_username_or_password");
                        message += string.Format(": {0}\n - {1}", Environment.NewLine, part);
                    }
                    else if (e.MessageResource.Equals("Already_connected_to_a_server") || e.MessageResource.Equals("Already_connected"))
                    {
                        message = message.Remove(message.Length - 1);
                        string part = _Localisation.LocalizeError("Already_connected_to_a_server");
                        message += string.Format(": {0}\n - {1}", Environment.NewLine, part);
                    }
                    else if (e.MessageResource.Equals("Version_check_failed")) // api version using is incompatible 
                    {
                        message = message.Remove(message.Length - 1);
                        string part = _Localisation.LocalizeError("Version_check_failed");
                        message += string.Format(": {0}\n - {1}", Environment.NewLine, part);

                        // For a version check failure, the exception's detail message is added
                        // after the reason when it is not empty.
                        part = e.GetDetailMessage();
                        if (!string.IsNullOrEmpty(part))
                        {
                            message += part;
                        }
                    }

                    _Dialog.ShowMessageBox(message, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                catch (Exception e)
                {
                    Debug.WriteLine(string.Format("Connect threw an exception, message: {0}, source: {1}, targetsite: {2}, inner exception: {3}", e.Message, e.Source, e.TargetSite, e.InnerException));

                    string message = _Localisation.LocalizeError("Cannot_connect_to_RENNETOR_server");
                    _Dialog.ShowMessageBox(message, "RENNETOR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            catch (Exception e)
            {
                // Catches failures outside the connect call itself, such as setting the client
                // type. These are only logged and no dialog is shown.
                Debug.WriteLine(string.Format("Connect threw an exception, message: {0}, source: {1}, targetsite: {2}, inner exception: {3}", e.Message, e.Source, e.TargetSite, e.InnerException));
                return false;
            }

            // Reached only when connectAction completes without throwing.
            return true;
        }

        /// <summary>
        /// Safely disconnects and shuts down the server.
        /// </summary>
        public void Disconnect()
        {
            Debug.WriteLine("DisconnectFromServer...");
            try
            {
                // The steps run in order inside one try block, so a failure in any step skips the
                // steps after it. The error is only logged.
                _ModelUtil.Disconnect();
                _Globals.IsConnected = false;
                _Globals.RennetorModels.ClearModels();
                // Uses the file lock resolver field set in the constructor or by the overload
                // below.
                _FileLockResolver.DeleteLockedFiles();
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
            Debug.WriteLine("DisconnectFromServer DONE");
        }

        /// <summary>
        /// Disconnect from the RENNETOR Server and resolve any 'file-locked' RENNETOR files
        /// </summary>
        /// <param name="fileLockResolver"></param>
        public void Disconnect(IFileLockResolver fileLockResolver)
        {
            // With a null resolver this overload does nothing, not even the disconnect.
            if (fileLockResolver != null)
            {
                _FileLockResolver = fileLockResolver;
                Disconnect();
            }
        }
    }
}
